/*
 * Ready-made functions used directly in calculations. Each one registers its named parameters in
 * its constructor and computes CalcValue from them through the base indexer. PT, TT and FHEX
 * return one parameter, and DHEX combines five. FrameFunction adds X, Y and Z parameters for
 * functions evaluated at an element centre.
 */
using Geometry;
using MaterialDB.FunctionData;
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions;
using System.Xml.Linq;

namespace Project.Tasks.Functions
{
    /// <summary>
    /// Готовые функции используются непосредственно в расчётах
    /// </summary>

    public class PT : Function
    {
        /// <summary>
        /// TIME is registered, but CalcValue reads only POW, whose constant default is 20.
        /// </summary>
        public PT()
        {
            Name = FuncName.PT.ToString();
            FunctionType = FuncType.PF;

            AddParameter(new Parameter("TIME"));
            AddParameter(new Parameter("POW", ParameterType.Constant, 20));
        }

        public override double CalcValue()
        {
            var power = this["POW"];
            return power.GetValue();
        }

    }

    public class TT :  Function
    {
        public TT()
        {
            Name = FuncName.TT.ToString();
            FunctionType = FuncType.PF;

            AddParameter(new Parameter("TIME"));
            AddParameter(new Parameter("TEMPS", ParameterType.Constant, 20));
        }

        /// <summary>
        /// Returns the current TEMPS value, which is 20 unless it has been changed.
        /// </summary>
        public override double CalcValue()
        {
            var temps = this["TEMPS"];
            return temps.GetValue();
        }

    }

    public class FHEX :  Function
    {
        public FHEX()
        {
            Name = FuncName.FHEX.ToString();
            FunctionType = FuncType.PF;

            AddParameter(new Parameter("TIME"));
            AddParameter(new Parameter("TEMPM", ParameterType.Constant, 20));
            AddParameter(new Parameter("TEMPS"));
            AddParameter(new Parameter("HEX", ParameterType.Constant, 0.000025));

        }

        /// <summary>
        /// The result is the HEX value alone, 0.000025 by default; TEMPM and TEMPS are registered
        /// but not read here.
        /// </summary>
        public override double CalcValue()
        {
            var hex = this["HEX"];
            return hex.GetValue();
        }

    }

    public abstract class FrameFunction : Function, IFrameFunction
    {

        public abstract double CalcValue(Point3D elementCenter);
        public abstract List<T> GetIntersectedObjects<T>(List<T> elements) where T : IModelObject;
        public abstract bool IsOverlappingSelf(float velocity);

        /// <summary>
        /// This runs before any subclass constructor, and AddParameter keeps the first parameter of
        /// a given name, so a subclass that adds its own X, Y or Z is ignored.
        /// </summary>
        public FrameFunction()
        {
            
            AddParameter(new Parameter("X"));
            AddParameter(new Parameter("Y"));
            AddParameter(new Parameter("Z"));
        }

        /// <summary>
        /// X, Y and Z read and write through the parameter table, so X and this["X"] are the same
        /// value.
        /// </summary>
        public double X
        {
            get => this["X"].GetValue();
            set => this["X"].SetValue(value);
        }
        public double Y
        {
            get => this["Y"].GetValue();
            set => this["Y"].SetValue(value);
        }
        public double Z
        {
            get => this["Z"].GetValue();
            set => this["Z"].SetValue(value);
        }
    }


    public class DHEX :  Function
    {
        public DHEX()
        {
            Name = FuncName.DHEX.ToString();
            FunctionType = FuncType.PF;

            AddParameter(new Parameter("TIME"));
            AddParameter(new Parameter("TEMPS"));
            AddParameter(new Parameter("CONV", ParameterType.Constant, 0.000025));
            AddParameter(new Parameter("TEMPM", ParameterType.Constant, 20));
            AddParameter(new Parameter("STEF", ParameterType.Constant, 0.0000000000000567));
            AddParameter(new Parameter("BLACK", ParameterType.Constant, 0.6));
        }

        /// <summary>
        /// Example with the defaults and TEMPS set to 100: 100^4 - 20^4 = 99,840,000, times
        /// 0.0000000000000567 * 0.6 gives about 0.0000034, and adding CONV 0.000025 gives about
        /// 0.0000284. When TEMPS equals TEMPM, only CONV remains.
        /// </summary>
        public override double CalcValue()
        {
            // q = conv + stef * black * (ts ^ 4 - tm ^ 4)
            double hex = this["CONV"].GetValue();
            double ts = this["TEMPS"].GetValue();
            double tm = this["TEMPM"].GetValue();
            double stef = this["STEF"].GetValue();
            double black = this["BLACK"].GetValue();
            return hex + stef * black * (Math.Pow(ts, 4) - Math.Pow(tm, 4));
        }
    }
}
