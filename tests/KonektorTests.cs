/*
 * Checks KONEKTOR, which reads a connector line starting at its reference. A power connector is
 * read by position, and a duct connector by how many numbers follow its quoted kind. Lines lacking
 * a quote or a # must throw.
 */
using System;
using BelriVel;
using Xunit;

namespace Tests
{
    public class KonektorTests
    {
        [Fact]
        public void PowerConnector_ReadsPhasesVoltageCurrentCableAndBreaker()
        {
            // The cable text keeps its quoted comma, and IFCName is KONEKTOR whatever tag opens
            // the line.
            var connector = new KONEKTOR("IFCLINE(#160194,'ep',3,400,16,'CYKY-J 5x2,5','B16');");

            Assert.Equal(("#160194", "KONEKTOR", "ep"), (connector.Objem_1, connector.IFCName, connector.Konektor_2ST));
            Assert.Equal((3.0, 400.0, 16.0), (connector.faze_numb_4, connector.voltage_numb_5, connector.amp_numb_6));
            Assert.Equal(("CYKY-J 5x2,5", "B16"), (connector.cable_7, connector.jisteni_8));
            Assert.Throws<IndexOutOfRangeException>(() => new KONEKTOR("#1,'ep',3,400)"));
        }

        /// <summary>
        /// For 'd', one number is the size, two are direction and size, three are size, flow and
        /// pressure, and four leave all but the size as markers. For 'r' the size gains a height.
        /// </summary>
        [Theory]
        [InlineData("#5,'d',160)", double.MinValue, 160, 0, double.MinValue, double.MinValue)]
        [InlineData("#5,'d',1,160)", 1, 160, 0, double.MinValue, double.MinValue)]
        [InlineData("#5,'r',200,100)", double.MinValue, 200, 100, double.MinValue, double.MinValue)]
        [InlineData("#5,'r',0,200,100)", 0, 200, 100, double.MinValue, double.MinValue)]
        [InlineData("#5,'d',160,0.05,120)", double.MinValue, 160, 0, 0.05, 120)]
        [InlineData("#5,'d',250,1,2,3)", double.MinValue, 250, 0, double.MinValue, double.MinValue)]
        public void DuctConnector_IsToldApartByItsFieldCount(string line, double direction, double size, double height, double flow, double pressure)
        {
            var connector = new KONEKTOR(line);

            Assert.Equal(("#5", direction, size, height), (connector.Objem_1, connector.direction_4, connector.Diameter_Width_numb_4, connector.Height_numb_5));
            Assert.Equal((flow, pressure), (connector.flow_9, connector.pressure_10));
        }

        [Fact]
        public void Connector_RefusesLinesWithoutAQuoteOrAReference()
        {
            Assert.Throws<IndexOutOfRangeException>(() => new KONEKTOR("#5,ep,3,400)"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new KONEKTOR("'ep',3,400)"));
        }
    }
}
