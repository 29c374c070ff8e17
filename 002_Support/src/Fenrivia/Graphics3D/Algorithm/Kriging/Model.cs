/*
 * Runs a two-dimensional spatial interpolation model: scattered (x, y, Z_s) samples are loaded
 * from an array or a space-separated text file, a grid frame is set over them, and one of several
 * predictors fills a result grid. The predictors and the three variogram functions share the
 * model's state: samples, their distance table, nugget, sill and range. Calls must follow this
 * order: build the model, which fills the distances; set the variogram parameters; call
 * setReferenceFrame, which sizes GridResults; run getPerdictivePoint; then write the grid to a
 * file or turn it into a triangle mesh.
 */
using System;
using System.ComponentModel;  //use BackgroundWorker  
using Support;

namespace Fenrivia.Graphics3D.Algorithm.Kriging
{
    public class Model
    {
        internal const int DefaultSampleLimit = 100;

        internal System.ComponentModel.BackgroundWorker worker;

        internal bool UseBackgroundWorker;			
        internal double Nugget;			
        internal double Sill;			
        internal double Range;	

        internal int SampleCount;
        /// <summary>
        /// Samples can have spare slots beyond SampleCount (the file constructor allocates 100000),
        /// so loops are bounded by SampleCount, not Samples.Length.
        /// </summary>
        internal Sample[] Samples;
        /// <summary>
        /// Euclidean xy distances between samples. getDistance fills only entries with column index
        /// at or above the row index, including the zero diagonal; the rest stay 0.
        /// </summary>
        internal double[,] Distances;
        /// <summary>
        /// Holds (ResolutionX + 1) * (ResolutionY + 1) grid nodes. The mesh code reads node (i, j)
        /// at (ResolutionY + 1) * i + j, with the y index changing fastest.
        /// </summary>
        internal Sample[] GridResults;
        internal int ResolutionX;
        internal int ResolutionY;
        internal double MinX;
        internal double MaxX;
        internal double MinY;
        internal double MaxY;
        internal double CellWidth;
        internal double CellHeight;
        internal Modes Mode;
        internal Methods Method;

        public Model(Sample[] samples)             //constructor+parameter definition
        {
            Samples = samples;
            SampleCount = samples.Length;

            // The table is allocated before getDistance because getDistance writes into it.
            Distances = new double[SampleCount, SampleCount];

            getDistance();

            if (UseBackgroundWorker)
            {
                worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(OnDoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
                worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            }
        }

        internal Model(string pathName)
        {
            // Fixed capacity; getSampleFromFile stops reading once this many rows are stored. If
            // the file is missing, SampleCount stays 0 and Distances is 0 by 0.
            Samples = new Sample[100000];

            bool returnFlag = getSampleFromFile(pathName);

            Distances = new double[SampleCount, SampleCount];

            getDistance();

        }

        internal void OnDoWork(object sender, DoWorkEventArgs e)
        {
        }
        internal void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        internal void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        /// <summary>
        /// c0 is stored as the nugget, c1 as the sill and range as the distance scale read by the
        /// three variogram functions.
        /// </summary>
        public void setPara(double c0, double c1, double range)
        {
            Nugget = c0;
            Sill = c1;
            Range = range;

        }

        internal void ReadParametersFromConsole()
        {

            Console.Write("C0   :  ");
            // ChangeType parses with the current culture and throws on text that is not a number.
            Nugget = (double)System.Convert.ChangeType(Console.ReadLine(), typeof(double));
            Console.Write("C1   :  ");
            Sill = (double)System.Convert.ChangeType(Console.ReadLine(), typeof(double));
            Console.Write("range:  ");
            Range = (double)System.Convert.ChangeType(Console.ReadLine(), typeof(double));

        }

        /// <summary>
        /// Takes the grid bounds from the sample extent. Example: x samples from 0 to 112 with
        /// resol_x 30 give a CellWidth of 3.733…; with resol_y 20 GridResults gets 31 * 21 = 651
        /// nodes.
        /// </summary>
        public void setReferenceFrame(int resol_x, int resol_y)      //set reference frame
        {
            ResolutionX = resol_x; ResolutionY = resol_y;


            // Updates MinX through MaxY before they are used in the cell sizes below.
            getRange();

            // A resolution of 0 gives a single node along that axis and a cell size of 0 instead
            // of a division by zero.
            if (resol_x != 0)
            {
                CellWidth = (MaxX - MinX) / resol_x;
            }
            else
            {
                CellWidth = 0.0;
            }

            if (resol_y != 0)
            {
                CellHeight = (MaxY - MinY) / resol_y;
            }
            else
            {
                CellHeight = 0.0;
            }

            // A new array is allocated on every call, so earlier grid results are dropped.
            GridResults = new Sample[(resol_x + 1) * (resol_y + 1)];
        }

        /// <summary>
        /// Same as the overload above, but the bounds come from the caller rather than from the
        /// samples.
        /// </summary>
        public void setReferenceFrame(int resol_x, int resol_y, double xmin, double ymin, double xmax, double ymax)           //set reference frame
        {
            ResolutionX = resol_x; ResolutionY = resol_y;
            MinX = xmin; MaxX = xmax;
            MinY = ymin; MaxY = ymax;

            if (resol_x != 0)
            {
                CellWidth = (MaxX - MinX) / resol_x;
            }
            else
            {
                CellWidth = 0.0;
            }

            if (resol_y != 0)
            {
                CellHeight = (MaxY - MinY) / resol_y;
            }
            else
            {
                CellHeight = 0.0;
            }

            GridResults = new Sample[(resol_x + 1) * (resol_y + 1)];

        }

        /// <summary>
        /// Reads one sample per line as "x y z" separated by single spaces, with extra tokens
        /// ignored. Reading stops at end of file or at the first empty line. Example: the line "10
        /// 20 3.5" gives x 10, y 20, Z_s 3.5.
        /// </summary>
        public bool getSampleFromFile(string pathName)                 //Get FILE
        {
            if (System.IO.File.Exists(pathName))
            {
                int count = 0;

                using (System.IO.StreamReader readstream = new System.IO.StreamReader(pathName))
                {
                string linebuf = "";

                while (!string.IsNullOrEmpty(linebuf = readstream.ReadLine()))
                {
                    string[] words = linebuf.Split(' ');
                    Samples[count].x = (double)Convert.ChangeType(words[0], typeof(double));
                    Samples[count].y = (double)Convert.ChangeType(words[1], typeof(double));
                    Samples[count].Z_s = (double)Convert.ChangeType(words[2], typeof(double));

                    // Stops once the array is full, so any rows past the capacity are never read.
                    if ((count += 1) >= Samples.Length)
                    {      // File size control
                        break;
                    }

                }
                }
                // Set only after the loop, so SampleCount counts the rows that were actually
                // stored.
                SampleCount = count;

                return true;
            }
            else
            {
                Console.WriteLine("File not found... please Retry!");

                return false;
            }
        }

        /// <summary>
        /// Appends to the file, because the writer opens with append true, so running twice keeps
        /// the older results. Each node is written with x and y rounded to the nearest integer, and
        /// with Z unrounded.
        /// </summary>
        public void setResultsToFile(string pathname)   //Set results to the FILE
        {
            if (!System.IO.File.Exists(pathname))
            {
                using (System.IO.File.Create(pathname))
                { }
            }

            System.IO.StreamWriter fileWrity = new System.IO.StreamWriter(pathname, true);

            for (int i = 0; i < (ResolutionX + 1) * (ResolutionY + 1); i = i + 1)
            {

                // Adding 0.5 and casting to int rounds non-negative coordinates to the nearest
                // integer.
                fileWrity.WriteLine("x " + (int)(GridResults[i].x + 0.5) + " y " + (int)(GridResults[i].y + 0.5) + " Z " + GridResults[i].Z_s);
                Console.WriteLine("x " + (int)(GridResults[i].x + 0.5) + " y " + (int)GridResults[i].y + " Z " + GridResults[i].Z_s);

            }
            fileWrity.Close();

        }

        /// <summary>
        /// Builds one vertex per grid node in GridResults order. Each grid cell then becomes two
        /// triangles that share the diagonal from (i, j) to (i + 1, j + 1). Example: with
        /// ResolutionY 3, cell (0, 0) has startIndex 0 and nextIndex 4, which gives triangles (0,
        /// 4, 5) and (0, 5, 1).
        /// </summary>
        public Fenrivia.Graphics3D.Entities.TriMeshWithSingleColor GetResults()
        {
            Fenrivia.Graphics3D.Entities.TriMeshWithSingleColor tr = new Fenrivia.Graphics3D.Entities.TriMeshWithSingleColor();

            for (int i = 0; i < (ResolutionX + 1) * (ResolutionY + 1); i += 1)
            {
                //x y Z
                tr.AddVertex(new Fenrivia.Graphics3D.Base.Vector3(GridResults[i].x, GridResults[i].y, GridResults[i].Z_s));
            }

            // triangle is assigned to pairs of points
            for (int i = 0; i < ResolutionX; i += 1)
            {
                // Index of node (i, 0). Each x column holds ResolutionY + 1 nodes, so node (i + 1,
                // 0) comes right after.
                int startIndex = (ResolutionY + 1) * i;
                int nextIndex = startIndex + ResolutionY + 1;

                for (int j = 0; j < ResolutionY; j += 1)
                {
                    int triID = tr.AddTriangle(startIndex + j, nextIndex + j, nextIndex + j + 1);
                    int triID2 = tr.AddTriangle(startIndex + j, nextIndex + j + 1, startIndex + j + 1);
               }
            }

            tr.ShowWireframe = true;
            tr.SmoothAngle = 60;

            return tr;
        }

        /// <summary>
        /// Builds the same vertices and triangles as GetResults, but on a textured mesh.
        /// </summary>
        public Fenrivia.Graphics3D.Entities.TriMeshWithTexture GetTriMeshWithTexture()
        {
            Fenrivia.Graphics3D.Entities.TriMeshWithTexture tr = new Fenrivia.Graphics3D.Entities.TriMeshWithTexture();

            for (int i = 0; i < (ResolutionX + 1) * (ResolutionY + 1); i += 1)
            {
                tr.AddVertex(new Fenrivia.Graphics3D.Base.Vector3(GridResults[i].x, GridResults[i].y, GridResults[i].Z_s));
            }

            // triangle is assigned to pairs of points
            for (int i = 0; i < ResolutionX; i += 1)
            {
                int startIndex = (ResolutionY + 1) * i;
                int nextIndex = startIndex + ResolutionY + 1;

                for (int j = 0; j < ResolutionY; j += 1)
                {
                    int triID = tr.AddTriangle(startIndex + j, nextIndex + j, nextIndex + j + 1);
                    int triID2 = tr.AddTriangle(startIndex + j, nextIndex + j + 1, startIndex + j + 1);
                }
            }

            tr.ShowWireframe = true;
            tr.SmoothAngle = 60;

            return tr;
        }

        /// <summary>
        /// Adds the grid vertices and triangles to a mesh that the caller supplies. Vertex indices
        /// assume the mesh starts empty, because the triangles use indices counted from 0.
        /// </summary>
        public void GetResults(Fenrivia.Graphics3D.Entities.TriMeshWithTexture ret)
        {
            for (int i = 0; i < (ResolutionX + 1) * (ResolutionY + 1); i += 1)
            {
                ret.AddVertex(new Fenrivia.Graphics3D.Base.Vector3(GridResults[i].x, GridResults[i].y, GridResults[i].Z_s));
            }

            // triangle is assigned to pairs of points
            for (int i = 0; i < ResolutionX; i += 1)
            {
                int startIndex = (ResolutionY + 1) * i;
                int nextIndex = startIndex + ResolutionY + 1;

                for (int j = 0; j < ResolutionY; j += 1)
                {
                    int triID = ret.AddTriangle(startIndex + j, nextIndex + j, nextIndex + j + 1);
                    int triID2 = ret.AddTriangle(startIndex + j, nextIndex + j + 1, startIndex + j + 1);
                }
            }
        }
        /// <summary>
        /// Needs at least one sample, because Samples[0] seeds all four bounds before the scan.
        /// </summary>
        public void getRange()           //Get X, Y Range
        {                                //0: x_min 1: y_min 2: x_max 3: y_max 
            double[] range = new double[4];

            range[0] = Samples[0].x; range[1] = Samples[0].y;
            range[2] = Samples[0].x; range[3] = Samples[0].y;

            for (int i = 0; i < SampleCount; i += 1)
            {
                if (range[0] > Samples[i].x)
                {
                    range[0] = Samples[i].x;
                }
                if (range[1] > Samples[i].y)
                {
                    range[1] = Samples[i].y;
                }
                if (range[2] < Samples[i].x)
                {
                    range[2] = Samples[i].x;
                }
                if (range[3] < Samples[i].y)
                {
                    range[3] = Samples[i].y;
                }
            }
            MinX = range[0]; MinY = range[1];
            MaxX = range[2]; MaxY = range[3];
        }

        public void getDistance()        //Get Distance
        {
            for (int i = 0; i < SampleCount; i += 1)
            {
                // Starts at j = i, so each pair is computed once and only the upper triangle of
                // Distances is written.
                for (int j = i; j < SampleCount; j += 1)
                {

                    double distance_square = ((Samples[i].x - Samples[j].x) * (Samples[i].x - Samples[j].x)
                        + (Samples[i].y - Samples[j].y) * (Samples[i].y - Samples[j].y));

                    Distances[i, j] = Math.Sqrt(distance_square);
                }
            }
        }
        
        public void changeMode(Modes mode)
        {
            Mode = mode;
        }
        /// <summary>
        /// Dispatches on the method enum to the matching static predictor, which works on this
        /// model's state. Values not listed leave the grid unchanged.
        /// </summary>
        public void getPerdictivePoint(Methods method)      //access Main Model Logic
        {
            Methods navi = method;
            switch (navi)
            {
                case Methods.IDW:
                    OrdinaryKriging.getPerdictivePoint(this);
                    break;
                case Methods.Kriging:
                    SimpleKriging.getPerdictivePoint(this);
                    break;
                case Methods.RBF:
                    Delegates.getPerdictivePoint(this);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Only the RBF branch receives the progress bar. The other branches run exactly as in the
        /// overload above.
        /// </summary>
        public void getPerdictivePoint(Methods method , Entities.ProgressBar progressBar)      //access Main Model Logic
        {
            Methods navi = method;
            switch (navi)
            {
                case Methods.IDW:
                    OrdinaryKriging.getPerdictivePoint(this);
                    break;
                case Methods.Kriging:
                    SimpleKriging.getPerdictivePoint(this);
                    break;
                case Methods.RBF:
                    Delegates.getPerdictivePoint(this, progressBar);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Spherical variogram: it returns the nugget at distance 0, rises up to the range and is
        /// flat at Nugget + Sill beyond it. Example: at dis = Range / 2 the factor is 0.75 − 0.0625
        /// = 0.6875.
        /// </summary>
        internal static double SphericalModel(Model model, double dis)
        {
            if (dis < model.Range)
            {
                double semivar = model.Nugget + model.Sill * ((3.0 * dis) / (2.0 * model.Range) -
                    (1.0 / 2.0 * System.Math.Pow((double)(dis / model.Range), 3)));

                return semivar;
            }
            else
            {
                return (model.Nugget + model.Sill);
            }
        }
        internal static double GaussianModel(Model model, double dis)
        {
            // The factor −3 makes the curve reach about 95% of the sill (1 − e^−3) at dis = Range.
            // The exponential model below uses the same factor.
            double semivar = model.Nugget + model.Sill * (1.0 - System.Math.Exp((-3) * dis * dis / model.Range / model.Range));

            return semivar;
        }

        internal static double ExponentialModel(Model model, double dis)
        {
            double semivar = model.Nugget + model.Sill * (1.0 - System.Math.Exp((-3) * dis / model.Range));

            return semivar;
        }
        /// <summary>
        /// Returns true only when the comparer built from both points reports isZero_m for dest.
        /// Otherwise it prints a message and returns false.
        /// </summary>
        internal static bool AreCompatible(GridPoint source, GridPoint dest)
        {
            PointPairComparer ab = new PointPairComparer(source, dest);

            if (ab.isZero_m(dest) == true)
            {
                return true;
            }
            else
            {
                Console.WriteLine("Important Error! nothing to zero.(&^@&)");
                return false;
            }
        }

        /// <summary>
        /// Console driver that follows the required order: load the file, read the nugget, sill and
        /// range, set the frame, pick a mode and a method, then append the grid to a result file.
        /// </summary>
        internal static void Main(string[] args)                    //main
        {
            Console.WriteLine("Write the file directory with file name.\n" + "l.e)\">sample.txt\"");
            string srcFile = Console.ReadLine();

            Model md = new Model(srcFile);

            md.ReadParametersFromConsole();

            Console.WriteLine("Set the Reference Frame\n" + "l.e)\"30,20\"");
            string sets = Console.ReadLine();
            // Expects "resolutionX,resolutionY". A missing comma makes setParse[1] throw.
            string[] setParse = sets.Split(',');
            int resol_X = System.Convert.ToInt32(setParse[0]);
            int resol_Y = System.Convert.ToInt32(setParse[1]);

            Console.WriteLine("Do you want to Setting Range Ingredients..automatically?..  \n" + "1: yes 2: no");

            int checkInput_SetRange = System.Convert.ToInt32(Console.ReadLine());


            if (checkInput_SetRange == 1)
            {
                md.setReferenceFrame(resol_X, resol_Y);
            }
            else
            {
                // The prompt asks for the order xmin, xmax, ymin, ymax. The values are then passed
                // in the order setReferenceFrame declares, which is xmin, ymin, xmax, ymax.
                Console.Write("Write the values on the same format with the case above.\n" + "l.e)\"0,112,0,112\"  ->  xmin, xmax, ymin, ymax -> ");
                string range = Console.ReadLine();
                string[] rangeParse = range.Split(',');

                double xmin = (double)Convert.ChangeType(rangeParse[0], typeof(double));
                double xmax = (double)Convert.ChangeType(rangeParse[1], typeof(double));
                double ymin = (double)Convert.ChangeType(rangeParse[2], typeof(double));
                double ymax = (double)Convert.ChangeType(rangeParse[3], typeof(double));

                md.setReferenceFrame(resol_X, resol_Y, xmin, ymin, xmax, ymax);
            }
            Console.WriteLine("Do you want to change Mode?  \n \n" + "1 : w/a    2 : w/a   3 : w/a " +
                " \n 9:  no");

            int checkInput_changeMode = System.Convert.ToInt32(Console.ReadLine());

            // Inputs other than 0, 1 and 2 (such as 9) keep the current Mode.
            switch (checkInput_changeMode)
            {
                case 0: md.changeMode(Modes.wa); break;   
                case 1: md.changeMode(Modes.wa); break;

                case 2: md.changeMode(Modes.wa); break;

                default: break;
            }

            Console.WriteLine("Choose the method.\n" + "0,1,2  -->  l.e) 0" + "\n 0:KWARM 1:KWARM 2:KWARM");

            int checkInput = System.Convert.ToInt32(Console.ReadLine());

            switch (checkInput)
            {
                case 0: md.getPerdictivePoint(Methods.IDW); break;
                case 1: md.getPerdictivePoint(Methods.Kriging); break;
                case 2: md.getPerdictivePoint(Methods.RBF); break;

                default: break;
            }

            Console.WriteLine("Write the result file name and its directory. \n" + "l.e)  \">result.txt\"");
            string srcResultFile = Console.ReadLine();

            // Runs even when no method was chosen, which writes whatever GridResults holds.
            md.setResultsToFile(srcResultFile);

            Console.WriteLine("Press Anykey... To Quit...");

            string AnyKey = Console.ReadLine();
        }
    }
}
