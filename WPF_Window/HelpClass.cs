/*
 * Supplies the help window's text through a lazily created single instance that exposes eleven
 * parameterless methods. Each method builds one topic by appending paragraphs to a local string
 * and returning it. Nothing is stored between calls, so every call rebuilds its text from literals
 * and repeated calls return equal content. A single CRLF pair separates paragraphs, and two pairs
 * leave a blank line before each sub-heading, so a multiline text display shows them as separate
 * blocks. The caller chooses which topic to show.
 */
using System.Resources;

namespace WPF_Window
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Has no field besides the instance reference, so the single object only serves as an access
    /// point for the text-building methods.
    /// </summary>
    class HelpClass
    {
        /// <summary>
        /// Stays null until the first read of Instance; after that it refers to the one object that
        /// the property hands out.
        /// </summary>
        private static HelpClass instance = null;

        public static HelpClass Instance
        {
            get 
            {
                // Creates the object on the first read and returns that same object on every later
                // read.
                if (instance == null)
                {
                    instance = new HelpClass();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so code outside the class can only get the object through Instance.
        /// </summary>
        private HelpClass() 
        {
            
        }

        /// <summary>
        /// Builds the algorithm topic: how real ants find food, how artificial ants solve the
        /// travelling salesman problem, and a short note on each algorithm variant the program
        /// offers, each under its own heading.
        /// </summary>
        public string ACOAlgoritam()
        {
            // The first literal is the topic title; each later piece starts with a line break so
            // the title stays on its own line.
            string data = "Mravi u Prirodi";
            
            // Explains pheromone trails in nature and the two reasons a stronger trail wins:
            // evaporation weakens older trails, and more ants laying a trail strengthens it.
            data += "\r\nNačin na koji mravi u prirodi pronalaze hranu je neko vrijeme bila nepoznanica, dok nije otkriveno da mravi kad pronađu hranu iza sebe ostavljaju trag feromona. Drugi mravi koji osjete feromone prate ih do hrane i vraćaju se do mravinjaka. Ukoliko negdje osjete jači trag feromona radije idu za njim nego za onim tragom koji je slabiji. To ima dva razloga, jedan je isparavanje feromona. Dakle što više vremena je prošlo od postavljanja feromona to je trag slabiji, što se dobro uklapa u logiku pronalaženja, jer ona hrana koja je više udaljena od mravinjaka na taj način ima manju šansu da bude praćena u odnosu na neku bližu. Drugi razlog razlike među tragovima feromona je broj mrava koji su ga postavili. Što više mrava se prethodno odlučilo za jedan put to je veća vjerojatnost da je put dobar te ga i ostali mravi prate.";
            // An obstacle splits a path into two unequal sides; ants start out evenly split, but
            // the shorter side's trail evaporates less between visits, so the colony converges on
            // it.
            data += "\r\nUkoliko se na putu pojavi prepreka koja postojeći put dijeli na dva nejednaka puta, mravi na početku ne znaju koja strana je kraća. Stoga je vjerojatnost da će mravi krenuti na dulju i kraću stranu jednaka. Pošto je jedna strana kraća, na toj strani će trag feromona ubrzo postati jači, jer na kraćoj strani ne stigne ispariti koliko na duljoj strani. Pošto osjećaju da je trag feromona na jednoj strani jači više mrava se odlučuje za njega, te se ubrzo svi mravi odlučuju za kraći put.";
            
            // The leading double line break leaves an empty line before each new section heading,
            // here the artificial-ant part.
            data += "\r\n\r\nUmjetni Mravi";
            // Defines the symbols the rest of the text uses: n is the number of cities and m the
            // total number of ants.
            data += "\r\nNeka je zadani problem TSP (traveling salesman problem). Broj gradova koje treba obići je n, m je broj mrava ukupno u sustavu.";
            // Covers the tabu list: each ant records every city it visits so it never returns to
            // one, and once the list holds all n cities the ant lays pheromone on its path and
            // resets the list.
            data += "\r\nMrav se odlučuje u koji grad j će sljedeće ići po funkciji koja kao parametre ima udaljenost gradova i trag feromona na njihovoj poveznici. Kako bi se izbjeglo obilaženje istih gradova više puta svaki mrav ima svoju tabu listu u koju stavi svaki grad koji je obišao. Kada tabu lista mrava obuhvati svih n gradova, mrav postavi feromone na svaki put kojeg je koristio za obilazak gradova te resetira svoju tabu listu.";
            // States the trail update as the old value times rho plus the deposits of every ant
            // that used the edge. For example, with rho 0.6, an edge at 10 that two ants each add
            // 5 to becomes 10·0.6 + 10 = 16. The text notes that rho is the share that does not
            // evaporate.
            data += "\r\nGlobalno gledajući svaki mrav se u trenutku t odlučuje gdje će biti u trenutku t+1, te se pri idućoj iteraciji koraka pomiče tamo. Na taj način svi će mravi nakon n iteracija proći kroz sve gradove (trenutak t+n) i postaviti trag. Pri tome se učitaju novi podatci za feromone na način da se stara vrijednost pomnoži faktorom isparavanja rho (faktor isparavanja je zbunjujući naziv, on naime govori upravo suprotno, koliki dio traga NE isparava), te mu se nadoda trag svakog mrava koji je tuda prolazio.";
            // An ant adds nothing to an edge it did not use; the amount on used edges depends on
            // the pheromone type and the constant, both described in the parameters topic.
            data += "\r\nKoličina feromona koju mrav doda na neki put je 0 ako nije prošao tim putem. Ukoliko je mrav prošao tim putem, ostavlja neki određeni iznos traga određen opcijama Tip Feromona i iznos konstante feromona.";
            // Visibility is the inverse of distance, so a city 4 units away has visibility 0.25
            // and one 2 units away has 0.5, which makes nearer cities more attractive.
            data += "\r\nPri odluci kamo da ide, osim traga feromona, mrav koristi i vidljivost. Vidljivost je parametar obrnut od udaljenosti. Što je grad udaljeniji to je vidljivost manja (vidljivost = 1/udaljenost).";
            // alpha weights the trail and beta weights visibility in the choice of the next city;
            // raising either one shifts decisions toward that factor.
            data += "\r\nalpha i beta su parametri koji upravljaju odnos važnosti traga u odnosu na vidljivost. Što je alpha veći to će mrav svoje odluke više bazirati na tragu feromona. Što je beta veći, analogno tragu, mrav će pri donošenju odluke veću važnost pridijeliti vidljivosti gradova.";
            // Gives the start-up order: cities and their connecting trails first, then ants. Each
            // ant is placed in its own start city, which becomes the first tabu entry, and a city
            // may hold several ants or none.
            data += "\r\nPri pokretanju programa najprije je potrebno stvoriti i postaviti gradove, te trag (trail) feromona na ceste koje ih povezuju. Zatim se stvore i postave svi mravi. Pri postavljanju mrava stvore se tabu liste, mravi se postave u početni grad (svaki mrav ima svoj početni grad, može biti i više mrava ili nijedan mrav u nekom gradu) te se taj početni grad stavi kao prvi član tabu liste.";
            // One cycle is n moves, after which every tabu list is full, trails are laid, and ants
            // are reset to new start cities; cycles repeat until the user stops or the cycle limit
            // is reached.
            data += "\r\nZatim počinju iteracije kretanja mrava. Nakon n (broj gradova) iteracija svi mravi imaju pune tabu liste te se postavlja trag feromona svakog mrava. Mravi se nanovo postave u neki početni grad i tabu liste im se isprazne (odnosno ostane samo novi početni grad). Takav ciklus od n iteracija se ponavlja toliko puta dok korisnik ne prekine rad programa ili program dostigne maksimum dozvoljenih ciklusa.";

            data += "\r\n\r\nACO - MinMax";
            // At the end of each cycle an upper and a lower pheromone bound are chosen, and values
            // outside them are clamped back to the bound they crossed.
            data += "\r\nMinMax dodatak ACO algoritmu je ideja temeljena na razlikama najboljeg i najlošijeg. Uključivanjem MinMax opcije se na kraju svakog ciklusa izabire gornja granica i donja granica feromona, te se sve vrijednosti feromona izvan tih granica vraćaju na max ili min vrijednost (ovisno dali je vrijednost bila pre velika ili premala).";
            
            data += "\r\n\r\nACO - Foot Stepping";
            // Foot Stepping is described only by its effect: faster discovery of good solutions,
            // at the cost of more frequent stalls in local minima.
            data += "\r\nFoot Stepping algoritam je dodatak ACO algoritmu koji ubrzava pronalaženje dobrih rješenja u koloniji, no isto tako i pospješuje zapinjanje u lokalnim minimumima.";

            data += "\r\n\r\nACO - System";
            // The System variant sets the initial pheromone on every edge and is said to pair well
            // with MinMax.
            data += "\r\nSystem dodatak aco algoritmu određuje početni iznos feromona na svim stazama u problemu. Odlično se slaže u kombinaciji sa minmax algoritmom koji ravna loše strane ovakvog pristupa.";

            data += "\r\n\r\nACO - Elitism";
            // Under elitism only the cycle's best ant deposits its full trail; the others deposit
            // a share that shrinks as their result gets worse.
            data += "\r\nElitism ideja se zasniva na evolucijskoj teoriji opstanka najboljeg. Naime primjenjujući elitizam samo najbolji mrav u ciklusu postavlja svoj puni trag feromona, a svi ostali mravi postavljaju samo dio feromona kojeg bi inače postavili. Što slabiji rezultat mrava, to će manje feromona doprinijeti.";

            data += "\r\n\r\nGreedy";
            // Greedy is contrasted with the ACO variants: it is very fast and sometimes optimal,
            // worse on scattered random problems, and done within two or three cycles.
            data += "\r\nPohlepni algoritam je vrlo primitivan algoritam, koji daje za neke probleme optimalno riješenje vrlo brzo, no za slučajne i \"razbacane\" probleme daje mnogo lošije rezultate od ACO algoritama. Prednost greedy algoritma je što su mu dovoljna 2 ili 3 ciklusa da pronađe najbolje rješenje koje se može naći greedy algoritmom (jako je brz).";
            
            // Returns the whole text as one string, which the caller shows as is.
            return data;
        }

        /// <summary>
        /// Builds the parameter topic with one paragraph per control, each giving the parameter's
        /// meaning and the values the text recommends.
        /// </summary>
        public string ACOParameters()
        {
            string data = "Parametri Optimizacije";

            // The vehicle count is used only for VRP and is described as the only difference
            // between the TSP and VRP problems here; for example, three vehicles for three
            // concentric circles.
            data += "\r\n\r\nBroj vozila: označuje broj agenata za obilazak lokacija. Koristi se samo u VRP-u, ujedno je i jedina razlika između implementiranih TSP i VRP optimizacijskih problema. Preporučen broj vozila razlikuje se od problema do problema (primjerice 3 za 3 koncentrična kruga).";

            // Number of ants m: more ants generally give better results but longer runs, and the
            // text suggests roughly the number of cities.
            data += "\r\n\r\nBroj mrava (m): Daje mogućnost odabira koliko će agenata sudjelovati u optimizaciji. Veći broj generalno daje bolje rezultate optimizacije, ali i povećava trajanje optimizacije. Preporučen broj mrava je da bude okvirno blizak broju lokacija (gradova) u problemu.";
            
            // alpha is recommended between 0.8 and 1.8, with the best results noted between 1 and
            // 1.3; the text writes these ranges with a decimal comma.
            data += "\r\n\r\nParametar važnosti traga feromona (alpha): Odabire koliku važnost će trag feromona imati u funkciji izbora sljedećeg koraka pojedinih mrava. Preporučen iznos alphe je [0,8; 1,8]; najbolja rješenja zabilježena su sa alpha [1; 1,3].";
            
            // beta is recommended between 1 and 5, narrowed to 1.5 to 3.
            data += "\r\n\r\nParametar važnosti vidljivosti (beta): Odabire koliku važnost će vidljivost imati u funkciji izbora sljedećeg koraka pojedinih mrava. Preporučen iznos beta je između 1 i 5, uz uži izbor između 1,5 i 3.";
            
            // rho multiplies the whole pheromone matrix after each cycle; the best results are
            // reported for rho between 0.45 and 0.75.
            data += "\r\n\r\nFaktor (ne)isparavanja (rho): Faktor kojim se množi cijela matrica feromona nakon svakog ciklusa, dočarava isparavanje feromona u prirodi. Najbolji rezultati zabilježeni su pri 0,45<rho<0,75.";
            
            // The recommended cycle count varies by two orders of magnitude with alpha, city count
            // and ant count. Greedy needs only 1 to 3 cycles, since it always picks the same path
            // and only the start city varies.
            data += "\r\n\r\nBroj Ciklusa (NC - Number of Cycles): Broj ciklusa u koliko će kolonija pokušati pronaći bolje rješenje za zadani problem. Veći broj ciklusa daje više mogućnosti pronalaska boljeg rješenja, no optimizacija traje dulje. Preporučen broj ciklusa varira za 2 reda veličine, ovisno o iznosu alphe, broju gradova u problemu i broju mrava u koloniji. Za Greedy algoritam preporučen broj ciklusa je 1-3, jer se ne bazira na vjerojatnosti i slučajnosti, već će svaki put mravi odabrati isti put (jedino što varira je početni grad).";

            // The pheromone constant sets the starting amount on every edge and scales each
            // deposit; the recommended value is on the order of 10.
            data += "\r\n\r\nKonstanta feromona (const): iznos feromona na svakom putu na početku optimizacije, te utječe na iznos feromona dodan na put. Preporučena konstanta je reda veličine 10.";

            // Lists the six algorithm choices that the algorithm topic describes one by one.
            data += "\r\n\r\nVrsta algoritma: Odabire varijantu optimizacijskog algoritma. Dane mogućnosti su ACO-standard, ACO-minmax, ACO-FootStepping, ACO-system, ACO-Elitism, te Greedy algoritam.";

            // The pheromone type selects the deposit formula; the linear one based on the found
            // route length is recommended.
            data += "\r\n\r\nVrsta feromona: Odabire formulu za izračun feromona kojeg svaki mrav nanosi na puteve kojima je prošao. Preporučena je linearna formula, ovisna o duljini pronađenog puta (Length).";

            return data;
        }


        /// <summary>
        /// Builds the problems topic: the travelling salesman problem first, then the vehicle
        /// routing problem under its own heading.
        /// </summary>
        public string OptimizacijskiProblemi()
        {
            string data = "Problem Trgovačkog Putnika";
            data += "\r\nProblem putnika, odnosno putujućeg prodavača, je naziv za specifičnu vrstu optimizacijskog problema. Problem je zadan na sljedeći način:";
            data += "\r\nJedan prodavač mora obići sve gradove koji su mu zadani, no u svaki grad smije ući samo jednom. Kojim putem, odnosno redoslijedom je najbolje obilaziti gradove, ako su udaljenosti među gradovima različite?";
            // The goal is stated as finding the minimum total route length over cities given as
            // points in a plane.
            data += "\r\nPrikazano formulom ovaj se zadatak može postaviti kao traženje minimuma ukupnog puta.";
            data += "\r\nGradovi su zadani kao točke u ravnini, međusobno udaljene neki konstantan iznos. Naravno genetski algoritmi se neće primjenjivati na ovako bizarno jednostavne zadatke kada su samo četiri grada u pitanju, već za probleme kada je u pitanju više stotina ili tisuća gradova.";
            // The complexity (n-1)!/2 counts distinct closed tours, with each tour and its reverse
            // counted once: 4 cities give 3!/2 = 3 and 5 cities give 4!/2 = 12, which is why
            // exhaustive search stops being practical as n grows.
            data += "\r\nSloženost ovog problema je 1/2*((n-1)!) . To znači da će za ova četiri grada postojati svega tri moguća rješenja, od kojih je lako izabrati najbolje, no već za pet gradova tu je 12 mogućih rješenja. Broj mogućnosti raste strahovito brzo i tako nadilazi sposobnosti determinističkih algoritama za velike brojeve gradova. Primjerice za 50 gradova bi broj mogućnosti koje deterministički stroj mora proći bio 3×1064.";

            data += "\r\n\r\nProblem Usmjeravanja vozila";
            // VRP is a set of vehicles serving clients; with one vehicle and no extra conditions
            // it reduces to the travelling salesman problem.
            data += "\r\nProblem usmjeravanja vozila sličnog je porijekla kao problem putujućeg prodavača. Radi se o skupu vozila koja moraju poslužiti klijente. Problem usmjeravanja vozila poznat je diljem svijeta i često se mora rješavati, primjerice službe isporuke i dostave kao što su pošta, picerije, ispunjavanje popisa stanovništva. Potrebno je organizirati isporuke više dostavljača kako bi se povećala ušteda goriva i vremena. Bez dodatnih uvjeta, i uz broj vozila 1, vehicle routing problem odgovara travelling salesman problemu. Postoje mnoge varijacije problema usmjeravanja vozila koje lagano mijenjaju problem, a većina ih potječe iz konkretnih primjera u svijetu.";
            // Describes the pickup-and-delivery variant, optionally with a LIFO rule where the
            // item loaded last is delivered first.
            data += "\r\nTako primjerice postoji Pickup and Delivery verzija vehicle routing problema. Pickup and delivery razlikuje se od osnovnog problema po tome što agenti (dostavljači) ne kreću iz baze s robom za isporuku, već moraju najprije pokupiti određenu robu s nekog mjesta te ju dostaviti na neko drugo mjesto. Ovaj problem može se lako još dodatno zakomplicirati dodajući u njega uvjet LIFO (Last In First Out). Pozadina ovog uvjeta je također simulirana iz svijeta, naime najlakše je dostaviti (izvaditi) robu koja je na vrhu, odnosno koja je zadnja ubačena u vozilo. ";
            // Other constraints it mentions are vehicle capacity, which also needs package sizes,
            // and delivery time windows.
            data += "\r\nPostoje mnogi drugi uvjeti koji se mogu nadodati na bilo koju verziju problema usmjeravanja vozila, primjerice ograničenje kapaciteta vozila. Ukoliko ograničimo kapacitet vozila moramo i definirati veličinu pojedinih paketa koje je potrebno isporučiti. Uvijek se može nadodati nekakav uvjet koji će zakomplicirati rješenje problema, primjerice određeni period u danu kada dostava mora biti obavljena na pojedinim lokacijama.";
            // Ends by stating that the only VRP option the program models is the vehicle count,
            // consistent with the parameters topic.
            data += "\r\nRadi jednostavnosti prikaza i demonstracije algoritma, u ovom programu nema dodatnih opcija VRP-a (osim broja vozila).";
            return data;
        }

        #region Meniji

        /// <summary>
        /// Builds the control menu topic: parameter editing, the Start, Step and reset buttons,
        /// Clean and Generate, saving and loading problems, and display options.
        /// </summary>
        public string KontrolniMeni()
        {
            string data = "Kontrolni meni";
            data += "\r\nNa lijevom dijelu korisničkog prostora nazazi se kontrolni meni za općenito upravljanje programom.";
            data += "\r\n\r\nOsnovne mogućnosti kontrolnog menija su mijenjanje svih pojedinih parametara optimizacije: broj vozila, broj mrava, alpha, beta, rho, konstanta feromona, uvjeti zaustavljanja, vrsta algoritma koji se koristi, te vrsta formule za dodavanje feromona.";
            // Start runs the optimisation, Step runs a single cycle, and reset clears the current
            // values and sets the cycle counter back to 0.
            data += "\r\n\r\nKorištenjem gumba desnom sgtupcu menija moguće je pokretati optimizaciju (Start), pokrenuti optimizaciju duljine 1 ciklus (Step) ili resetirati trenutne vrijednosti optimizacije i vratiti brojač ciklusa na 0.";
            // Clean removes every city and so also resets the colony; Generate opens the
            // problem-generation window.
            data += "\r\n\r\nGumb Clean briše sve gradove iz trenutno učitanog problema (time automatski i resetira koloniju). Gumbom Generate otvara se prozor sa automatizirano stvaranje problema. Također je moguće problem zapisati u datoteku, ili pročitati iz datoteke.";
            data += "\r\n\r\nDisplay options nude opcije izbora što će se sve prikazati na mapi gradova i grafu rezultata.";
            return data;
        }
        
        /// <summary>
        /// Builds the results panel topic, with one paragraph per value shown beside the city map.
        /// </summary>
        public string RezultatiMeni()
        {
            string data = "Rezultatni meni";
            data += "\r\nU rezultatnom meniju (desno od mape gradova) ispisuju se rezultati optimizacije, broj gradova i vrsta trenutnog optimizacijskog problema.";
            data += "\r\n\r\nBroj ciklusa pokazuje koliko je ciklusa kolonija odvrtila u optimizaciji.";
            // The time shown covers only the last run, in hours:minutes:seconds.
            data += "\r\n\r\nTime prikazuje koliko je dugo trajala zadnja pokrenuta optimizacija u obliku [sati:minute:sekunde].";
            data += "\r\n\r\nBest Route length prikazuje duljinu najbolje dosad pronađene rute.";
            // Best Found At is the cycle that produced the best route. If it stays far below the
            // total, for example cycle 40 of 1000, the text advises lowering the cycle limit to
            // save time.
            data += "\r\n\r\nBest Found At je redni broj ciklusa u kojem je pronađena najbolja ruta. Ukoliko je vrijednost stalno mnogo manja od ukupnog broja ciklusa, preporučljivo je smanjiti maksimalni broj ciklusa radi uštede vremena (što se više ciklusa odradi smanjuje se vjerojatnost pronalaska nove najbolje rute).";
            // Because effort grows with the square of the city count, going from 50 to 100 cities
            // roughly quadruples the work, so demonstrations are advised between 50 and 120
            // cities.
            data += "\r\n\r\nBroj Gradova govori koliko je gradova u trenutno aktivnom problemu. Budući da složenost algoritma ovisi o kvadratu broja gradova u problemu, preporučljivo je za demonstracijske optimizacije koristiti probleme u kojima je 50<N<120 gradova.";
            // The problem type is TSP or VRP and can be switched with the Change button.
            data += "\r\n\r\nTip problema prikazuje vrstu učitanog problema. Mogu biti TSP ili VRP (više detalja pod Optimizacijski problemi), te je moguće lako mijenjanje među tim tim problemima gumbom Change.";
            return data;
        }

        /// <summary>
        /// Builds the map topic as four numbered roles.
        /// </summary>
        public string MapaLokacija()
        {
            string data = "Mapa";
            data += "\r\nMapa lokacija ima više uloga u programu SL ACO:";

            // Cities, best route and pheromone can be toggled; in VRP the first city in the list
            // is the start and is drawn differently.
            data += "\r\n\r\n1: prikaz optimizacijskog problema: pored mape moguće je uključiti/isključiti opcije crtanja gradova, najbolje rute i traga feromona. Ukoliko omogućeno, na mapi se iscrtavaju svi gradovi iz problema. U slučaju VRP-a početni grad je prvi grad u listi te je on drugačije nacrtan.";
            // Each mouse click on the map adds one city, either to the loaded problem or to an
            // empty one.
            data += "\r\n\r\n2: stvaranje optimizacijskog problema: svakim klikom miša na mapu dodaje se jedan grad u optimizacijski problem. Moguće je dodavati gradove na već postojeće probleme ili stvoriti novi problem iz \"praznog lista\".";
            data += "\r\n\r\n3: Prikaz najbolje rute: ako je omogućeno crtanje najbolje rute, će se pri svakom pokretanju optimizacije na mapi istcrtati najbolja pronađena ruta. U slučaju VRP-a najbolja ruta se prikazuje u više boja radi lakšeg čitanja rezultata.";
            // Pheromone drawing covers every edge between two cities, n(n-1)/2 lines for n cities
            // (4950 for 100), with colour intensity showing the amount, which is why the text
            // calls it the slowest display.
            data += "\r\n\r\n4: Prikaz traga feromona: Najsloženiji dio prikaza rezultata (a time i najsporiji) je prikaz traga feromona. Ukoliko je omogućen prikaz feromona, on će se iscrtavati na mapi na svakom putu koji povezuje dva grada. Intenzitet boje linije označuje količinu feromona na toj stazi, vidljivije linije imaju više feromona na sebi.";
            return data;
        }

        /// <summary>
        /// Builds the graph topic: three plot options, each independent of the others.
        /// </summary>
        public string GenetskiGraf()
        {
            string data = "Graf";
            data += "\r\nGenetski graf je mogućnost SL ACO da prikaže međurezultate u vremenu, a da se nemora pokretati step funkcijom.";
            data += "\r\nZa iscrtavanje na grafu postoje 3 opcije, od kojih je svaka neovisna o ostale dve. Te opcije su: Duljina najbolje rute, Genetska i prosječna.";

            // Optimum draws a horizontal blue line at the length of the best route found so far.
            data += "\r\n\r\nOpcija Optimum iscrtava vodoravnu plavu liniju na visini koja predstavlja najbolju dosad pronađenu rutu u koloniji.";
            
            // Best Found draws in red the best route length reached by each cycle, with cycles on
            // the x axis and length on the y axis.
            data += "\r\n\r\nOpcija Best Found iscrtava crvenom bojom prikaz najbolje rute pronađene do nekog trenutka. Na x-osi je brojač ciklusa (vrijeme), a na y-osi duljina rute.";
            
            // Average draws in green the mean route length of each cycle, on the same scale as the
            // red line.
            data += "\r\n\r\nOpcija Average crta zelenom bojom prosječnu duljinu svih pronađenih ruta u pojedinom ciklusu na istoj skali kao i genetska linija.";
            
            return data;
        }

        /// <summary>
        /// Builds the loading topic: the format rules for problem text files, then the three ways
        /// the program can create a problem itself.
        /// </summary>
        public string OtvaranjeProblema()
        {
            string data = "Učitavanje optimizacijskog problema";
            data += "\r\n\r\nGumbom Load Problem moguće je učitati optimizacijski problem iz .txt datoteke sa lokalnog računala. Pravila za zapis problema su:";
            // The first line must name the problem type, TSP or VRP.
            data += "\r\n\r\nU prvom redu MORA pisati tip problema, program SL ACO podržava TSP i VRP probleme.";
            // Empty lines and lines starting with # are skipped as comments.
            data += "\r\nSvi prazni redovi, i redovi koji počinju znakom #, su komentari te ih program preskače.";
            // Lines starting with ! carry recommended parameter values, such as the vehicle count
            // that fits a given VRP.
            data += "\r\nSvi redovi koji počinju znakom ! su preporučeni iznosi parametra. Primjerice, na taj način moguće je specifičnom VRP-u pridružiti broj vozila koji najbolje opisuje problem (3 koncentrična kruga -> 3 agenta).";
            // Every other line defines one city as two numbers separated by a space, written with
            // a decimal comma, as in the example 0,35234 26,324.
            data += "\r\nSvi ostali redovi (koji nisu prvi red, prazni ili da počinju sa # ili !) smatraju se definicijom grada/lokacije u obliku 2 float broja (npr:0,35234 26,324) odvojena razmakom.";
            data += "\r\n\r\nOsim iz datoteke program SL ACO može sam stvoriti optimizacijski problem na 3 načina:";
            // Random problems place city coordinates between 0 and 1.
            data += "\r\nSlučajan problem opcijom Random. Koordinate gradova su tada između 0 i 1.";
            // The generated shapes are circles, a mesh or the letters ACO, matching the buttons of
            // the generation window.
            data += "\r\nJedan od algoritamski generiranih problema (krugovi, mreža ili slova ACO)";
            // Clicking on a map cleared with Clean starts a problem from nothing, with coordinates
            // between 0 and 1.
            data += "\r\nRučnim dodavanjem gradova u problem, svaki klik mišem na mapu gradova dodaje jednu lokaciju (grad) u problem (gumbom clean postavlja se prazna mapa sa koordinatama između 0 i 1).";
            return data;
        }

        /// <summary>
        /// Builds the save topic: saved files use the same format the loader reads, and users are
        /// encouraged to add comment lines describing the problem.
        /// </summary>
        public string SpremanjeProblema()
        {
            string data = "Spremanje učitanog optimizacijskog problema";
            data += "\r\nGumb Save Problem sprema trenutno učitani optimizacijski problem u .txt datoteku.";
            data += "\r\nOblik zapisa datoteke je takav da ga program zna nazad učitati, preporučeno je ručno dodavanje komentara u spremljen problem, radi definicije korištenja i svrhe spremljenog problema.";
            return data;
        }

        /// <summary>
        /// Builds the series topic: several optimisations run in a row, with one parameter stepped
        /// between runs and results saved after each run.
        /// </summary>
        public string SerijaOptimizacije()
        {
            string data = "Serija";
            data += "\r\nSerija optimizacija je funkcija programa SL ACO da samostalno pokrene više optimizacija za redom, zapiše rezultate svake od njih i mijenja određeni parametar pri svakom novom pokretanju.";
            data += "\r\nKontrole omogućene nad serijom optimizacija su:";
            
            data += "\r\n\r\nParametar - izbor koji parametar će se mijenjati među pozivima u seriji";
            
            data += "\r\n\r\nParametar minimum - početna vrijednost parametra u seriji (iznos tog parametra u prvoj optimizaciji iz serije)";
            
            data += "\r\n\r\nParametar maximum - maksimalna vrijednost parametra za koju će se još pokrenuti optimizacija u seriji";
            // The parameter goes from minimum to maximum in steps, so min 0.5, max 1.0 and step
            // 0.25 run at 0.5, 0.75 and 1.0; a step of 0 or less keeps the series from starting.
            data += "\r\n\r\nStep - iznos koraka koji se nadodaje na testirani parametar između svakog pokretanja optimizacije, ukoliko je manji ili jednak 0 serija se neće pokrenuti";
            // Stop conditions apply both to each single run and, as a time limit, to the whole
            // series.
            data += "\r\n\r\nStop Conditions - Određuje uvjete zaustavljanja algoritma. moguće je odrediti uvjete zaustavljanja pojedinih optimizacija, te vremenski uvjet nad cijelom serijom optimizacija.";
            data += "\r\n\r\nNakon svake pojedine optimizacije u seriji poziva se spremanje rezultata optimizacije.";
            return data;
        }

        /// <summary>
        /// Builds the results-saving topic: the two output formats, the file name rule, and where
        /// the file is placed.
        /// </summary>
        public string SpremanjeRezultata()
        {
            string data = "Spremanje rezultata";
            data += "\r\nRezultati optimizacije mogu se pohraniti pritiskom gumba Save Single Results. Format zapisa je jedan od 2 moguća načina: u tabličnom obliku, ili čitljivom.";
            // The file is named from the Output File Name field plus a txt extension, and an
            // existing file is appended to, not overwritten.
            data += "\r\nIme datoteke je ono zadano u polju Output File Name sa nastavkom txt. Ukoliko već postoji datoteka sa zadanim imenom, informacije optimizacije će se samo nadodati na kraj postojeće datoteke.";
            // The tabular form separates columns with semicolons, so a spreadsheet import should
            // split columns on the semicolon.
            data += "\r\nČitljiv obika služi za kratke zapise koje korisnik želi brzo pregledati, dok je tablični zapis prilagođen učitavanju u microsoft Excel. Pri otvaranju .txt datoteke Excelom potrebno je navesti automatsko odvajanje stupaca znakom točkazarez ( ; ).";
            // The last paragraph gives the storage location as a path pattern, the same one used
            // for saved problems.
            data += "\r\n\r\nLokacija datoteke rezultata je ista kao i pri zapisivanju optimizacijskog problema: c:\\Documents and Settings\\ImeKorisnika\\Local Settings\\Application Data\\Microsoft\\Silverlight\\is\\...\\[s]\\...\\[f]\\ImeDatoteke.txt";
            return data;
        }

        #endregion Meniji
    }
}
