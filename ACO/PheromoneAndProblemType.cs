/*
 * Pheromone variants and problem types; the loader and generators set ProblemType.
 */
namespace ACO
{
    public enum PheromoneType
    {
        Simple,Length,Exponential
    }
    public enum ProblemType
    {
        TSP,VRP,error
    }
}
