namespace RaldeVex.Function
{
    /// <summary>
    /// Dissolved-oxygen and biosensor channels. They carry the same settings as a conductivity
    /// channel, decimal places and external reference, and differ only in the name reported.
    /// </summary>
    public class Amperometric : Conductivity
    {
        public enum Func { dO2, Biosensor }

        private readonly Func TheFunc;

        protected override string FunctionName => TheFunc.ToString();

        public Amperometric(EPU452 epu, int channelNumber, Func func)
            : base(epu, channelNumber)
        {
            TheFunc = func;
        }
    }
}
