namespace ACO
{
    /// <summary>
    /// One point to visit, given by plane coordinates.
    /// </summary>
    public class City
    {
        //atributy potrebni za city objekat:

        //X i Y koordinate
        public double X;
        public double Y;

        internal City(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
