/*
 * Plain record pairing a name with text and numeric values.
 */
namespace WeldaVia
{
    public class ParametrEdit
    {
        public string Jmeno { get; set; }
        public string HodnotaS { get; set; }
        public double HodnotaD { get; set; }
    }
}
