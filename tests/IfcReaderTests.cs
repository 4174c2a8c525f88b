/*
 * Builds each BelriVel reader from one literal STEP line through its string constructor and checks
 * the fields it sets. The checks cover IFC text escapes decoded, measures converted to Revit's
 * internal units, reference lists split into strings, numbers kept as written, and the exceptions
 * a short or malformed line raises. The last test calls the splitting and nth-character helpers
 * directly. The tests share no state, so they pass in any order.
 */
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
            // \X2\015900ED\X0\ holds the code units 0159 and 00ED, which ConvertText turns into ř
            // and í; the volume 0.5 m³ divided by 0.3048³ (0.0283168) gives about 17.6573 ft³.
            var value = new IFCPROPERTYSINGLEVALUE(@"#54=IFCPROPERTYSINGLEVALUE('P\X2\015900ED\X0\kon',$,IFCVOLUMEMEASURE(0.5),$);");

            // Kod keeps the entity number with its leading hash, the same form the reference lists
            // hold, such as #54 in the property set below.
            Assert.Equal("#54", value.Kod);
            Assert.Equal("Příkon", value.ParameterName_1);
            Assert.Equal(17.6573, value.ParameterValueAsVolume_3, 4);
            // An unset argument stays as the literal $, not null.
            Assert.Equal("$", value.Nothing_4);
        }

        /// <summary>
        /// Each row names the measure tag and the property it must land in, and the value is read
        /// back by reflection so one method covers every tag. Area 2 m² / 0.09290304 gives 21.5278.
        /// Mass and current have length power 0 and pass unchanged. Pressure has power -1, so 250 ×
        /// 0.3048 gives 76.2.
        /// </summary>
        [Theory]
        [InlineData("IFCINTEGER(3)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsInteger_3), 3)]
        [InlineData("IFCREAL(0.75)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsDouble_3), 0.75)]
        [InlineData("IFCAREAMEASURE(2.)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsArea_3), 21.5278)]
        // Lengths are read as millimetres: 2000 is 2 m, about 6.5617 ft.
        [InlineData("IFCLENGTHMEASURE(2000.)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsLength_3), 6.5617)]
        [InlineData("IFCMASSMEASURE(120.)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsMass_3), 120)]
        [InlineData("IFCPRESSUREMEASURE(250.)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsPressure_3), 76.2)]
        // Power is read as kilowatts: 1.5 is 1500 W, in kg*ft2/s3.
        [InlineData("IFCPOWERMEASURE(1.5)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsPower_3), 16145.8656)]
        [InlineData("IFCELECTRICCURRENTMEASURE(16.)", nameof(IFCPROPERTYSINGLEVALUE.ParameterValueAsElectricCurrent_3), 16)]
        public void PropertyValue_RoutesEachTagToItsFieldInInternalUnits(string argument, string field, double expected)
        {
            // The measure sits in the third argument, between a quoted name and two unset ones, as
            // in a written file.
            var value = new IFCPROPERTYSINGLEVALUE($"#60=IFCPROPERTYSINGLEVALUE('Value',$,{argument},$);");

            Assert.Equal(expected, Convert.ToDouble(typeof(IFCPROPERTYSINGLEVALUE).GetProperty(field).GetValue(value)), 4);
            // A numeric tag leaves the string field null, which IfcLines then leaves out of its
            // output.
            Assert.Null(value.ParameterValueAsString_3);
        }

        [Fact]
        public void PropertyValue_LabelKeepsCommasAndOtherFieldsKeepTheirMarkers()
        {
            // The label holds a comma inside quotes, which must not split the argument, and é
            // written both as \X\E9 (ISO 8859-1) and as \X2\00E9\X0\ (UTF-16).
            var value = new IFCPROPERTYSINGLEVALUE(@"#55=IFCPROPERTYSINGLEVALUE('Type',$,IFCLABEL('Fan, \X\E9t\X2\00E9\X0\'),$);");

            Assert.Equal("Fan, été", value.ParameterValueAsString_3);
            // Fields for tags the line does not use keep int.MinValue and double.MinValue, the
            // markers IfcLines filters out.
            Assert.Equal(int.MinValue, value.ParameterValueAsInteger_3);
            Assert.Equal(double.MinValue, value.ParameterValueAsVolume_3);
            // A non-number inside IFCINTEGER is not caught: the constructor throws
            // FormatException.
            Assert.Throws<FormatException>(() => new IFCPROPERTYSINGLEVALUE("#56=IFCPROPERTYSINGLEVALUE('Stages',$,IFCINTEGER('x'),$);"));
        }

        [Fact]
        public void PropertySetAndRelation_ReadTheirReferenceLists()
        {
            // The list has a space after its first comma, yet #56 is expected without it, and #58
            // must come out without the closing parenthesis.
            var set = new IFCPROPERTYSET("#67=IFCPROPERTYSET('0DSQuGlkv18e3yFrAMfE1L',#40,'Pset_Fan',$,(#54, #56,#58));");
            // A one-element list still yields a list, not a bare string.
            var single = new IFCPROPERTYSET("#69=IFCPROPERTYSET('0DSQuGlkv18e3yFrAMfE1M',#40,'Pset',$,(#54));");
            // The name decodes \X2\0159\X0\ to ř, and the quoted fourth argument keeps its comma
            // and parentheses.
            var relation = new IFCRELDEFINESBYPROPERTIES(@"#68=IFCRELDEFINESBYPROPERTIES('0DSQuGlkv18e3yFrAMfE1K',#40,'P\X2\0159\X0\','a, (b)',(#54,#56),#67);");

            Assert.Equal(("0DSQuGlkv18e3yFrAMfE1L", "#40", "Pset_Fan"), (set.IFC_id_1, set.IFCOWNERHISTORY_2ST, set.GroupName_3));
            Assert.Equal(new List<string> { "#54", "#56", "#58" }, set.IFCPROPERTYSINGLEVALUE_5ST);
            Assert.Equal(new List<string> { "#54" }, single.IFCPROPERTYSINGLEVALUE_5ST);
            Assert.Equal(("Př", "a, (b)"), (relation.Name_3, relation.Name_4));
            Assert.Equal(new List<string> { "#54", "#56" }, relation.IFCFLOWTERMINAL_5ST);
            Assert.Equal("#67", relation.IFCPROPERTYSET_6ST);
            // This line stops after five arguments; the test requires IndexOutOfRangeException
            // rather than markers in the fields it lacks.
            Assert.Throws<IndexOutOfRangeException>(() => new IFCRELDEFINESBYPROPERTIES("#68=IFCRELDEFINESBYPROPERTIES('x',#40,$,$,(#54));"));
        }

        [Fact]
        public void FlowTerminal_ReadsItsFieldsAndNamesProxyLines()
        {
            // The quoted ID contains a $ that must stay part of the string.
            var terminal = new IFCFLOWTERMINAL("#160194=IFCFLOWTERMINAL('10oLU7pbDADxO3fmieMC$P',#40,'161053',$,'161053:161053:1',#160192,#919755,'161053');");
            // A proxy line goes through the same reader, as IfcLines routes it, and carries a
            // ninth $ argument that no field takes.
            var proxy = new IFCFLOWTERMINAL("#160195=IFCBUILDINGELEMENTPROXY('2ONIg9euf221FuRTcAdAMa',#40,'Cabinet',$,'Cabinet:1',#160192,#919755,'161060',$);");

            Assert.Equal(("#160194", "IFCFLOWTERMINAL", "10oLU7pbDADxO3fmieMC$P", "#40"), (terminal.Kod, terminal.IFCName, terminal.ID_kod_1, terminal.IFCOWNERHISTORY_2ST));
            Assert.Equal(("161053", "$", "161053:161053:1"), (terminal.Pos_3, terminal.Nothing_4, terminal.Pos2_5));
            Assert.Equal(("#160192", "#919755", "161053"), (terminal.IFCLOCALPLACEMENT_6ST, terminal.IFCPRODUCTDEFINITIONSHAPE_7ST, terminal.Nothing2_8));
            // IFCName keeps the tag actually written, so a proxy can still be told from a flow
            // terminal after sharing the reader.
            Assert.Equal(("IFCBUILDINGELEMENTPROXY", "Cabinet"), (proxy.IFCName, proxy.Pos_3));
            // Seven arguments are one short of Nothing2_8, and the reader throws.
            Assert.Throws<IndexOutOfRangeException>(() => new IFCFLOWTERMINAL("#1=IFCFLOWTERMINAL('x',#40,'a',$,'b',#2,#3);"));
        }

        [Fact]
        public void Types_ReadNamesAndReferenceLists()
        {
            // IFCPROPERTYSET_6ST receives a bare reference, not a parenthesised list, and still
            // becomes a one-element list.
            var air = new IFCAIRTERMINALTYPE("#739368=IFCAIRTERMINALTYPE('2ONIg9euf221FuRTcAdAM9',#42,'750x37x150_V V',$,'EGLV',#739351,(#739377),'165435-165513','Rectangular  Vent. VV',$,.PERFOREDPANEL.);");
            // The name mixes a comma, parentheses and \X2\010D\X0\ (č) inside one quoted argument.
            var unit = new IFCUNITARYEQUIPMENTTYPE(@"#739427=IFCUNITARYEQUIPMENTTYPE('2ONIg9euf221FuRTcAdAMb',#42,'Jednotka (A, B) \X2\010D\X0\',$,$,(#67,#69),(#862),'165500','Air handling unit',.AIRHANDLER.);");
            // Two single quotes inside a string stand for one, giving Fan 'A'.
            var quoted = new IFCUNITARYEQUIPMENTTYPE("#739429=IFCUNITARYEQUIPMENTTYPE('x',#42,'Fan ''A''',$,$,(#67),(#862),'165501','Fan',.AIRHANDLER.);");
            var byType = new IFCRELDEFINESBYTYPE("#739428=IFCRELDEFINESBYTYPE('2ONIg9euf221FuRTcAdAMm',#42,$,$,(#739420, #739421),#739427);");

            Assert.Equal(("#739368", "750x37x150_V V", "EGLV", "165435-165513"), (air.Kod, air.Name_3, air.Nothing_5, air.Name_8));
            Assert.Equal(".PERFOREDPANEL.", air.Type_10);
            Assert.Equal(new List<string> { "#739351" }, air.IFCPROPERTYSET_6ST);
            Assert.Equal(new List<string> { "#739377" }, air.IFCREPRESENTATIONMAP_7ST);
            Assert.Equal(("Jednotka (A, B) č", "Air handling unit", ".AIRHANDLER."), (unit.Name_3, unit.Nothing_9, unit.Type_10));
            Assert.Equal(new List<string> { "#67", "#69" }, unit.IFCPROPERTYSET_6ST);
            Assert.Equal(new List<string> { "#862" }, unit.IFCREPRESENTATIONMAP_7ST);
            Assert.Equal(("Fan 'A'", "165501", "Fan"), (quoted.Name_3, quoted.Name_8, quoted.Nothing_9));
            Assert.Equal(("2ONIg9euf221FuRTcAdAMm", "#42", "#739427"), (byType.ID_kod_1, byType.IFCOWNERHISTORY_2ST, byType.IFCUNITARYEQUIPMENTTYPE_6ST));
            Assert.Equal(new List<string> { "#739420", "#739421" }, byType.IFCFLOWTERMINAL_5ST);
        }

        [Fact]
        public void Geometry_ReadsReferencesAndNumbersAsWritten()
        {
            // Spaces around = are accepted, and the radius 0.0075 is read as written, with no unit
            // conversion as the property measures get.
            var circle = new IFCCIRCLEPROFILEDEF("#75253 = IFCCIRCLEPROFILEDEF(.AREA.,'102',#41299,0.0075);");
            var placement = new IFCAXIS2PLACEMENT3D("#107295 = IFCAXIS2PLACEMENT3D(#107294,#1,$);");
            var solid = new IFCEXTRUDEDAREASOLID("#165606 = IFCEXTRUDEDAREASOLID(#165603,#165604,#165605,1.880000);");
            var tapered = new IFCEXTRUDEDAREASOLIDTAPERED("#4124=IFCEXTRUDEDAREASOLIDTAPERED(#75253,#107295,#3,0.5,#75254);");
            var mapped = new IFCMAPPEDITEM("#11239=IFCMAPPEDITEM(#862,#11244);");
            var map = new IFCREPRESENTATIONMAP("#862=IFCREPRESENTATIONMAP(#863,#919753);");
            var shape = new IFCSHAPEREPRESENTATION("#919753=IFCSHAPEREPRESENTATION(#236,'Body','MappedRepresentation',(#11239, #919752));");
            var product = new IFCPRODUCTDEFINITIONSHAPE("#919755=IFCPRODUCTDEFINITIONSHAPE($,$,(#919753,#919754));");
            var transform = new IFCCARTESIANTRANSFORMATIONOPERATOR3D("#11244=IFCCARTESIANTRANSFORMATIONOPERATOR3D(#400,#401,#311,$,#95815);");

            Assert.Equal(("#75253", ".AREA.", "102", "#41299", 0.0075), (circle.Kod, circle.Area_1, circle.Jmeno_2, circle.IFCAXIS2PLACEMENT2D_3ST, circle.polomer_4));
            Assert.Equal(("#107294", "#1", "$"), (placement.IFCCARTESIANPOINT_1ST, placement.IFCDIRECTION_2ST, placement.IFCDIRECTION_3ST));
            // Both profile fields of the solid get the same first argument, #165603; the tapered
            // solid below does the same with its fifth. 1.880000 reads as 1.88.
            Assert.Equal(("#165603", "#165603", "#165604", "#165605", 1.88), (solid.IFCCIRCLEPROFILEDEF_1ST, solid.IFCARBITRARYCLOSEDPROFILEDEF_1ST, solid.IFCAXIS2PLACEMENT3D_2ST, solid.IFCDIRECTION_3ST, solid.delka_4));
            Assert.Equal(("#75253", "#3", 0.5, "#75254", "#75254"), (tapered.IFCARBITRARYCLOSEDPROFILEDEF_1ST, tapered.IFCDIRECTION_3ST, tapered.delka_4, tapered.IFCCIRCLEPROFILEDEF_5ST, tapered.IFCARBITRARYCLOSEDPROFILEDEF_5ST));
            Assert.Equal(("#862", "#11244"), (mapped.IFCREPRESENTATIONMAP_1ST, mapped.IFCCARTESIANTRANSFORMATIONOPERATOR3D_2ST));
            Assert.Equal(("#863", "#919753"), (map.IFCAXIS2PLACEMENT3D_1ST, map.IFCSHAPEREPRESENTATION_2ST));
            Assert.Equal(("#236", "Body", "MappedRepresentation"), (shape.IFCGEOMETRICREPRESENTATIONSUBCONTEXT_1ST, shape.Body_2, shape.Text_3));
            Assert.Equal(new List<string> { "#11239", "#919752" }, shape.IFCMAPPEDITEM_4ST);
            // The two list properties must hold the same references but be separate list objects,
            // so changing one leaves the other as it was.
            Assert.Equal(shape.IFCMAPPEDITEM_4ST, shape.IFCREPRESENTATIONMAP_4ST);
            Assert.NotSame(shape.IFCMAPPEDITEM_4ST, shape.IFCREPRESENTATIONMAP_4ST);
            // This reader keeps its list as one string with the parentheses stripped, unlike the
            // List<string> fields elsewhere.
            Assert.Equal(("$", "#919753,#919754"), (product.Nothing_1, product.IFCSHAPEREPRESENTATION_3ST));
            // Size takes the fourth argument even when it is $, and the Z direction takes the
            // fifth.
            Assert.Equal(("#400", "#401", "#311", "$", "#95815"), (transform.IFCDIRECTION_XST, transform.IFCDIRECTION_YST, transform.IFCCARTESIANPOINT_3ST, transform.Size, transform.IFCDIRECTION_ZST));
        }

        [Fact]
        public void Styles_ReadTheChainFromStyledItemToColour()
        {
            // The lines form a chain, styled item to style assignment to surface style to
            // rendering to colour, each holding its next link as a #reference.
            var item = new IFCSTYLEDITEM("#24=IFCSTYLEDITEM(#4122,(#21,#22),$);");
            var assignment = new IFCPRESENTATIONSTYLEASSIGNMENT("#22=IFCPRESENTATIONSTYLEASSIGNMENT((#19));");
            var style = new IFCSURFACESTYLE("#19=IFCSURFACESTYLE('Cladding',.BOTH.,(#17));");
            // 0. parses as 0.0 into Visibility_2, while the seventh argument keeps its whole
            // nested tag as text.
            var rendering = new IFCSURFACESTYLERENDERING("#17=IFCSURFACESTYLERENDERING(#16,0.,$,$,$,$,IFCNORMALISEDRATIOMEASURE(0.920000016689301),$,.FLAT.);");
            var colour = new IFCCOLOURRGB("#16=IFCCOLOURRGB($,0.789000031475059,0.789000031475059,0.788000031465991);");

            Assert.Equal(("#4122", "$"), (item.IFCEXTRUDEDAREASOLID_1ST, item.Nothing_3));
            Assert.Equal(new List<string> { "#21", "#22" }, item.IFCPRESENTATIONSTYLEASSIGNMENT_2ST);
            Assert.Equal(new List<string> { "#19" }, assignment.IFCSURFACESTYLE_1ST);
            Assert.Equal(("Cladding", ".BOTH."), (style.Name_1, style.Text_2));
            Assert.Equal(new List<string> { "#17" }, style.IFCSURFACESTYLERENDERING_3ST);
            Assert.Equal(("#16", 0.0, "$"), (rendering.IFCCOLOURRGB_1ST, rendering.Visibility_2, rendering.Nothing_3));
            Assert.Equal("IFCNORMALISEDRATIOMEASURE(0.920000016689301)", rendering.Nothing_7);
            Assert.Equal((0.789000031475059, 0.789000031475059, 0.788000031465991), (colour.R_2, colour.G_3, colour.B_4));
            // $ in a colour channel or in Visibility is parsed as a number and throws
            // FormatException instead of becoming a marker.
            Assert.Throws<FormatException>(() => new IFCCOLOURRGB("#16=IFCCOLOURRGB($,$,0.5,0.5);"));
            Assert.Throws<FormatException>(() => new IFCSURFACESTYLERENDERING("#17=IFCSURFACESTYLERENDERING(#16,$,$,$,$,$,$,$,.FLAT.);"));
        }

        [Fact]
        public void Splitting_KeepsQuotedCommasAndParenthesesAndFindsTheNthCharacter()
        {
            // Split drops the text up to the first ( and the closing );, and splits only at commas
            // outside quotes and parentheses. It removes the quotes of a plain string and the
            // parentheses of a list.
            Assert.Equal(new[] { "a, (b)", "#2,#3", "$", ".X." }, StepArguments.Split("#1=IFCX('a, (b)',(#2,#3),$,.X.);"));
            // Inside a nested tag nothing is unquoted: the doubled quote and the comma survive as
            // written.
            Assert.Equal(new[] { "IFCLABEL('O''Neil, J.')", "#2,#3", "c" }, StepArguments.Split("#1=IFCX(IFCLABEL('O''Neil, J.'),(#2,#3),'c');"));
            // The # signs sit at 0, 5, 8 and 11; searches starting at 0, 1 and 6 find 0, 5 and 8.
            Assert.Equal(8, CustomIndex.CustomIndexOf("#1=X(#2,#3,#4)", '#', 3));
            // The fifth search starts at 12, finds nothing, and returns -1 at once.
            Assert.Equal(-1, CustomIndex.CustomIndexOf("#1=X(#2,#3,#4)", '#', 5));
        }
    }
}
