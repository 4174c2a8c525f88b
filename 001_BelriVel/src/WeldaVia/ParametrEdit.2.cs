namespace WeldaVia
{
    /// <summary>
    /// Nothing here keeps HodnotaS and HodnotaD consistent, so callers set each one.
    /// </summary>
    public class ParametrEdit
    {
        public string Jmeno { get; set; }
        public string HodnotaS { get; set; }
        public double HodnotaD { get; set; }
    }
}
