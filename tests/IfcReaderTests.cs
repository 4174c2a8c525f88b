using System;
using System.Collections.Generic;
using BelriVel;
using Xunit;

namespace Tests
{
    public class IfcReaderTests
    {
        [Fact]
        public void PropertyValue_DecodesTheNameAndConvertsTheVolumeToCubicFeet()
        {
            var value = new IFCPROPERTYSINGLEVALUE(@"#54=IFCPROPERTYSINGLEVALUE('P\X2\015900ED\X0\kon',$,IFCVOLUMEMEASURE(0.5),$);");

            Assert.Equal("#54", value.Kod);
            Assert.Equal("Příkon", value.ParameterName_1);
            Assert.Equal(17.6573, value.ParameterValueAsVolume_3, 4);
            Assert.Equal("$", value.Nothing_4);
        }
    }
}
