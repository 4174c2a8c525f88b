/*
 * Turns single lines of an IFC STEP file into typed objects, with one class per entity kind, each
 * built by passing the whole line to its constructor. Each constructor cuts its fields out of the
 * text by character position, using CustomIndex helpers with a character and an occurrence number
 * ('#', '=', '(', ',' or ')'), and stores the instance label in Kod. Arguments that point at other
 * entities are kept as their '#' text in properties ending in ST, and the matching object
 * properties are set to null, so linking them to parsed objects has to happen after the lines they
 * name have been read. Numbers are read with the invariant culture, and property values that carry
 * a unit are turned into Revit internal units.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BelriVel
{
    /// <summary>
    /// Holds one property: its name, and a value that goes only into the typed field whose IFC tag
    /// the value text carries. Every other typed field keeps a sentinel: null, int.MinValue or
    /// double.MinValue.
    /// </summary>
    public class IFCPROPERTYSINGLEVALUE
    {
        //Kod, IFCNAME, ParameterName_1, nothing_2, ParameterValueAsString_3, nothing_4

        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string ParameterName_1 { get; set; }
        public string Nothing_2 { get; set; }
        public string ParameterValueAsString_3 { get; set; }
        public double ParameterValueAsDouble_3 { get; set; }
        public int ParameterValueAsInteger_3 { get; set; }
        public double ParameterValueAsVolume_3 { get; set; }
        public double ParameterValueAsArea_3 { get; set; }
        public double ParameterValueAsLength_3 { get; set; }
        public double ParameterValueAsMass_3 { get; set; }
        public double ParameterValueAsPressure_3 { get; set; }
        public double ParameterValueAsPower_3 { get; set; }
        public double ParameterValueAsElectricCurrent_3 { get; set; }
        public string Nothing_4 { get; set; }


        /// <summary>
        /// The line is read as #n=IFCPROPERTYSINGLEVALUE('name',arg2,TAG(value),arg4). The name
        /// runs from the first '(' to the first comma, the value from the second comma to the last
        /// comma, and Nothing_4 from the last comma to the last ')'.
        /// </summary>
        public IFCPROPERTYSINGLEVALUE(string line)
        {
            this.IFCName = "IFCPROPERTYSINGLEVALUE";
            // Kod is the text from the '#' up to the '=', trimmed; for example "#68" from
            // "#68=...".
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            // Quotes are stripped before ConvertText, so the name that is stored holds no
            // apostrophes.
            this.ParameterName_1 = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim().Replace("'", "");
            ParameterName_1 = CustomIndex.ConvertText(ParameterName_1);
            this.Nothing_2 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();

            // The value ends at the last comma of the line, so a value that itself contains commas
            // stays whole here.
            string value = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, line.LastIndexOf(',') - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();



            // For IFCLABEL('Steel') the tag is removed, then the parentheses and then the quotes,
            // leaving Steel, which then goes through ConvertText like the name.
            this.ParameterValueAsString_3 = value.Contains("IFCLABEL")
                ? value.Replace("IFCLABEL", "").TrimStart('(').TrimEnd(')').Trim('\'')
                : null;
            if (ParameterValueAsString_3 != null)
            {
                ParameterValueAsString_3 = CustomIndex.ConvertText(ParameterValueAsString_3);
            }

            // int.Parse here and each double.Parse below throw on text that is not a number, so a
            // tagged value that does not parse makes the whole constructor fail. A value without
            // the tag simply leaves the sentinel.
            this.ParameterValueAsInteger_3 = value.Contains("IFCINTEGER")
                ? int.Parse(value.Replace("IFCINTEGER", "").TrimStart('(').TrimEnd(')').Trim('\''))
                : int.MinValue;

            // Only values tagged IFCREAL land here, with no unit conversion.
            this.ParameterValueAsDouble_3 = value.Contains("IFCREAL")
                ? double.Parse(value.Replace("IFCREAL", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture)
                : double.MinValue;

            // Volumes are read as cubic metres and stored in Revit internal units, which are cubic
            // feet. The area, mass, pressure and current fields below follow the same pattern with
            // square metres, kilograms, pascals and amperes.
            this.ParameterValueAsVolume_3 = value.Contains("IFCVOLUMEMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCVOLUMEMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.CubicMeters)
                : double.MinValue;

            this.ParameterValueAsArea_3 = value.Contains("IFCAREAMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCAREAMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.SquareMeters)
                : double.MinValue;

            // The number is read as metres, converted to internal feet and then divided by 1000.
            // IFCLENGTHMEASURE(250.) gives 250 / 0.3048 ≈ 820.21 and then about 0.82021, which is
            // 0.25 m expressed in feet.
            this.ParameterValueAsLength_3 = ((value.Contains("IFCLENGTHMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCLENGTHMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.Meters)
                : double.MinValue) / 1000);

            this.ParameterValueAsMass_3 = value.Contains("IFCMASSMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCMASSMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.Kilograms)
                : double.MinValue;

            this.ParameterValueAsPressure_3 = value.Contains("IFCPRESSUREMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCPRESSUREMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.Pascals)
                : double.MinValue;

            // The power is read as watts, converted to internal units and then multiplied by 1000.
            this.ParameterValueAsPower_3 = ((value.Contains("IFCPOWERMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCPOWERMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.Watts)
                : double.MinValue) * 1000);

            this.ParameterValueAsElectricCurrent_3 = value.Contains("IFCELECTRICCURRENTMEASURE")
                ? UnitUtils.ConvertToInternalUnits(double.Parse(value.Replace("IFCELECTRICCURRENTMEASURE", "").TrimStart('(').TrimEnd(')').Trim('\''), NumberStyles.Any, CultureInfo.InvariantCulture), UnitTypeId.Amperes)
                : double.MinValue;



            this.Nothing_4 = line.Substring(line.LastIndexOf(',') + 1, line.LastIndexOf(')') - line.LastIndexOf(',') - 1).Trim();
        }

    }

    /// <summary>
    /// Holds a property set's name and the '#' labels of its single values. The values themselves
    /// are not parsed here.
    /// </summary>
    public class IFCPROPERTYSET
    {
        //Kod, IFCNAME, IFC_id_1, IFCOWNERHISTORY_2ST, GroupName_3, Nothing_4, IFCPROPERTYSINGLEVALUE_5ST
        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string IFC_id_1 { get; set; }
        public string IFCOWNERHISTORY_2ST { get; set; }
        public string GroupName_3 { get; set; }
        public string Nothing_4 { get; set; }
        public List<string> IFCPROPERTYSINGLEVALUE_5ST { get; set; }
        public List<IFCPROPERTYSINGLEVALUE> IFCPROPERTYSINGLEVALUE_5 { get; set; }

        /// <summary>
        /// Fields are cut at the first four commas, so the line must follow the order id, owner
        /// history, name, description, (value list). For ...,'Pset',$,(#50,#51)), GroupName_3 is
        /// Pset and Nothing_4 is $.
        /// </summary>
        public IFCPROPERTYSET(string line)
        {
            this.IFCName = "IFCPROPERTYSET";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            this.IFC_id_1 = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim().Replace("'", "");
            this.IFCOWNERHISTORY_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            this.GroupName_3 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim().Replace("'", "");
            this.Nothing_4 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ',', 4) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim().Replace("'", "");
            // The reference list runs from the second '(' to the first ')' with spaces removed, so
            // "(#50, #51)" becomes "#50,#51".
            string value = line.Substring(CustomIndex.CustomIndexOf(line, '(', 2) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, '(', 2) - 1).Trim().Replace(" ","");

            this.IFCPROPERTYSINGLEVALUE_5ST = new List<string>();
            // Splitting gives ["#50", "#51"]. A list without commas is stored as a single entry,
            // and an empty list text gives one empty string.
            if (value.Contains(","))
            {
                this.IFCPROPERTYSINGLEVALUE_5ST = value.Split(',').ToList();
            }
            else
            {
                this.IFCPROPERTYSINGLEVALUE_5ST.Add(value);
            }

            // The parsed IFCPROPERTYSINGLEVALUE objects are not built here; this list stays null
            // until something assigns it.
            this.IFCPROPERTYSINGLEVALUE_5 = null;


        }

    }
    /// <summary>
    /// Links a group of elements to one property set. Both sides are kept as '#' label text, and
    /// their object slots are null.
    /// </summary>
    public class IFCRELDEFINESBYPROPERTIES
    {
        //#68=IFCRELDEFINESBYPROPERTIES('0DSQuGlkv18e3yFrAMfE1K',#40,$,$,(#54,#56,#58,#60,#62,#64,#66),#67);


        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string IFC_id_1 { get; set; }
        public string IFCOWNERHISTORY_2ST { get; set; }
        public string Name_3 { get; set; }
        public string Name_4 { get; set; }

        public List<string> IFCFLOWTERMINAL_5ST { get; set; }
        public List<IFCFLOWTERMINAL> IFCFLOWTERMINAL_5 { get; set; }

        public string IFCPROPERTYSET_6ST { get; set; }
        public IFCPROPERTYSET IFCPROPERTYSET_6 { get; set; }

        /// <summary>
        /// Unlike the classes above, this constructor takes its arguments from StepArguments.Split.
        /// It relies on getting at least six entries in this order: id, owner history, two names,
        /// the element list and the property set label.
        /// </summary>
        public IFCRELDEFINESBYPROPERTIES(string line)
        {
            this.IFCName = "IFCRELDEFINESBYPROPERTIES";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            string[] lines = StepArguments.Split(line);
            this.IFC_id_1 = lines[0];
            this.IFCOWNERHISTORY_2ST = lines[1];
            // ConvertText is applied to both names, but not to the id or to the references.
            this.Name_3 = CustomIndex.ConvertText(lines[2]);
            this.Name_4 = CustomIndex.ConvertText(lines[3]);
            this.IFCFLOWTERMINAL_5ST = new List<string>();
            // An element list containing commas is split into one label per entry; otherwise the
            // whole argument is kept as the only entry.
            if (lines[4].Contains(","))
            {
                this.IFCFLOWTERMINAL_5ST = lines[4].Split(',').ToList();
            }
            else
            {
                this.IFCFLOWTERMINAL_5ST.Add(lines[4]);
            }
            this.IFCFLOWTERMINAL_5 = null;
            this.IFCPROPERTYSET_6ST = lines[5];
            this.IFCPROPERTYSET_6 = null;
        }
    }
    /// <summary>
    /// Reads a connector description from an entity line into one of two shapes. One is duct or
    /// pipe dimensions; the other, for tags starting with "ep", is electrical data: phase count,
    /// voltage, current, cable text and protection text.
    /// </summary>
    public class KONEKTOR
    {
        // IFCFLOWTERMINAL/IFCFLOWSEGMENT
        //#160194=IFCFLOWTERMINAL('10oLU7pbDADxO3fmieMC$P',#40,'161053','161053:161053:1',#160192,'ep,3,50,100');

        //Objem, IFCNAME, Konektor_2ST,Diameter_Width_numb_4, Height_numb_5,faze_numb_4,voltage_numb_5,amp_numb_6,cable,jisteni

        public string Objem_1 { get; set; }
        public string IFCName { get; set; }
        public string Konektor_2ST { get; set; }
        public double Diameter_Width_numb_4 { get; set; }
        public double Height_numb_5 { get; set; }
        public double faze_numb_4 { get; set; }    //pocet fazi
        public double voltage_numb_5 { get; set; }
        public double amp_numb_6 { get; set; }
        public string cable_7 { get; set; }
        public string jisteni_8 { get; set; }
        public double direction_4 { get; set; } = double.MinValue;

        public double flow_9 { get; set; } = double.MinValue;
        public double pressure_10 { get; set; } = double.MinValue;

        /// <summary>
        /// Numeric fields that are never set keep 0. The exceptions are direction_4, flow_9 and
        /// pressure_10, which start at double.MinValue so a caller can tell them apart from a
        /// parsed 0.
        /// </summary>
        public KONEKTOR(string line)
        {
            this.IFCName = "KONEKTOR";
            // Everything before the first '#' is dropped, and so is everything from the last ')'
            // on, leaving only the label and the argument list.
            line = line.Substring(line.IndexOf("#")).Trim();             //Remove "IFC line
            line = line.Substring(0, line.LastIndexOf(")")).Trim();
            string[] lines;
            List<string> lines1 = new List<string>();  //replace(,)
            List<string> text1 = new List<string>();  //replace(,) text 

            // Quoted text can contain commas, so each quoted part is swapped for the marker &&&
            // before the line is split on commas. Splitting on the quote character puts outside
            // text at even positions and quoted text at odd ones.
            if (line.Contains('\''))
            {
                lines = line.Split('\'');
                for (int i = 1; i < lines.Count(); i += 2)
                {
                    lines1.Add(lines[i - 1].Trim());
                    lines1.Add("&&&");
                    text1.Add(lines[i].Trim());
                }
                // The text after the last quote is appended last, so no outside part is lost.
                lines1.Add(lines[lines.Count() - 1].Trim());
            }
            // The marked line is split on commas, and each &&& entry gets its quoted text back,
            // wrapped in quotes. For "#5=K(#7,'ab',2.5" the pieces are "#5=K(#7,", "ab" and
            // ",2.5"; the joined text is "#5=K(#7,&&&,2.5", and the result is ["#5=K(#7", "'ab'",
            // "2.5"].
            lines = string.Join("", lines1.ToArray()).Split(',');
            // Each quoted text replaces the first &&& entry still left, so the quoted texts return
            // in the order they appeared.
            for (int i = 0; i < text1.Count(); i++)
                for (int j = 0; j < lines.Count(); j++)
                {
                    if (lines[j] == "&&&")
                    {
                        lines[j] = @"'" + text1[i] + @"'";
                        break;
                    }
                }



            // In the example above, Objem_1 is "#5=K(#7": the label together with the start of the
            // first argument.
            this.Objem_1 = lines[0].Trim();
            this.Konektor_2ST = lines[1].Trim('\'').Trim();
            // Any tag that does not start with "ep" or "ec" is read as dimensions, and the layout
            // is chosen by the number of comma-separated entries. An "ec" tag sets nothing beyond
            // the first two fields.
            if (!Konektor_2ST.StartsWith("ep") && !Konektor_2ST.StartsWith("ec"))
            {


                double a;
                // With four entries, a third value of 0 or 1 is a direction followed by a
                // diameter. A failed TryParse leaves a at 0, so unreadable text in that position
                // also counts as direction 0.
                if (lines.Length == 4)
                {
                    double.TryParse(lines[2].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                    if (a == 0 || a == 1)
                    {
                        direction_4 = a;
                        double.TryParse(lines[3].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                        this.Diameter_Width_numb_4 = a;
                        return;
                    }
                    else
                    {
                        // Any other third value is a width, and the fourth entry is a height; for
                        // 200,100, Diameter_Width_numb_4 is 200 and Height_numb_5 is 100.
                        this.Diameter_Width_numb_4 = a;
                    }
                    double.TryParse(lines[3].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                    this.Height_numb_5 = a;
                    return;
                }
                // Three entries carry a diameter alone, so direction_4 stays at double.MinValue.
                if (lines.Length == 3)
                {
                    double.TryParse(lines[2].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                    this.Diameter_Width_numb_4 = a;
                    return;
                }
                // With five entries, a leading 0 or 1 again marks a direction followed by width
                // and height. Otherwise the entries are diameter, flow and pressure: for
                // '120',2.5,30 the diameter is 120, flow_9 is 2.5 and pressure_10 is 30.
                if (lines.Length == 5)
                {
                    double.TryParse(lines[2].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                    if (a == 0 || a == 1)
                    {
                        direction_4 = a;
                        double.TryParse(lines[3].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                        this.Diameter_Width_numb_4 = a;
                        double.TryParse(lines[4].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                        this.Height_numb_5 = a;
                    }
                    else
                    {
                        this.Diameter_Width_numb_4 = a;
                        double.TryParse(lines[3].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                        flow_9 = a;
                        double.TryParse(lines[4].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                        pressure_10 = a;
                    }
                    return;
                }

                // Any other entry count reads only the third entry, as a diameter.
                double.TryParse(lines[2].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                this.Diameter_Width_numb_4 = a;



                return;
            }
            // Electrical connectors need at least seven entries. Numbers that fail to parse become
            // 0, while cable_7 and jisteni_8 keep their text with the quotes stripped.
            if (Konektor_2ST.StartsWith("ep"))
            {
                this.faze_numb_4 = double.TryParse(lines[2].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double phases) ? phases : 0;
                this.voltage_numb_5 = double.TryParse(lines[3].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double voltage) ? voltage : 0;
                this.amp_numb_6 = double.TryParse(lines[4].Trim('\'').Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double current) ? current : 0;
                this.cable_7 = lines[5].Trim('\'').Trim();
                this.jisteni_8 = lines[6].Trim('\'').Trim();
            }
        }
    }
    /// <summary>
    /// Holds a circular profile: its type text, its name, the label of its placement and its
    /// radius.
    /// </summary>
    public class IFCCIRCLEPROFILEDEF
    {
        //#75253 = IFCCIRCLEPROFILEDEF(.AREA.,'102',#41299,0.0075);
        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string Area_1 { get; set; }
        public string Jmeno_2 { get; set; }
        public string IFCAXIS2PLACEMENT2D_3ST { get; set; }
        public IFCAXIS2PLACEMENT2D IFCAXIS2PLACEMENT2D_3 { get; set; }
        public double polomer_4 { get; set; }
        /// <summary>
        /// For "#75253 = IFCCIRCLEPROFILEDEF(.AREA.,'102',#41299,0.0075);" Kod is "#75253", Area_1
        /// is ".AREA.", Jmeno_2 is 102, the placement label is "#41299" and polomer_4 is 0.0075.
        /// </summary>
        public IFCCIRCLEPROFILEDEF(string line)
        {
            this.IFCName = "IFCCIRCLEPROFILEDEF";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            this.Area_1 = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.Jmeno_2 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim().Replace("'", "");
            this.IFCAXIS2PLACEMENT2D_3ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();
            this.IFCAXIS2PLACEMENT2D_3 = null;
            // The radius runs from the third comma to the first ')'. It is not unit-converted, and
            // it becomes 0 if it does not parse.
            double.TryParse(line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double polomer);
            this.polomer_4 = polomer;
        }
    }
    /// <summary>
    /// Holds a 3D placement as the labels of its point and its two directions; the object
    /// properties stay null.
    /// </summary>
    public class IFCAXIS2PLACEMENT3D
    {
        //#107295 = IFCAXIS2PLACEMENT3D(#107294,#1,#2);
        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string IFCCARTESIANPOINT_1ST { get; set; }
        public IFCCARTESIANPOINT IFCCARTESIANPOINT_1 { get; set; }
        public string IFCDIRECTION_2ST { get; set; }
        public IFCDIRECTION IFCDIRECTION_2 { get; set; }
        public string IFCDIRECTION_3ST { get; set; }
        public IFCDIRECTION IFCDIRECTION_3 { get; set; }
        public IFCAXIS2PLACEMENT3D(string line)
        {
            this.IFCName = "IFCAXIS2PLACEMENT3D";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            this.IFCCARTESIANPOINT_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.IFCCARTESIANPOINT_1 = null;
            this.IFCDIRECTION_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            this.IFCDIRECTION_2 = null;
            // The third label runs from the second comma to the first ')', so it holds one label
            // only when the argument list has exactly three entries.
            this.IFCDIRECTION_3ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();
            this.IFCDIRECTION_3 = null;
        }
    }
    /// <summary>
    /// Holds an extrusion: the profile label, placement label, direction label and depth.
    /// </summary>
    public class IFCEXTRUDEDAREASOLID
    {
        //#165606 = IFCEXTRUDEDAREASOLID(#165603,#165604,#165605,1.880000);
        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string IFCCIRCLEPROFILEDEF_1ST { get; set; }
        public IFCCIRCLEPROFILEDEF IFCCIRCLEPROFILEDEF_1 { get; set; }
        public string IFCARBITRARYCLOSEDPROFILEDEF_1ST { get; set; }
        public IFCARBITRARYCLOSEDPROFILEDEF IFCARBITRARYCLOSEDPROFILEDEF_1 { get; set; }
        public string IFCAXIS2PLACEMENT3D_2ST { get; set; }
        public IFCAXIS2PLACEMENT3D IFCAXIS2PLACEMENT3D_2 { get; set; }
        public string IFCDIRECTION_3ST { get; set; }
        public IFCDIRECTION IFCDIRECTION_3 { get; set; }
        public double delka_4 { get; set; }

        public IFCEXTRUDEDAREASOLID(string line)
        {
            this.IFCName = "IFCEXTRUDEDAREASOLID";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            // The first argument is stored under both profile kinds without checking which entity
            // it names, so the two properties always hold the same text.
            this.IFCCIRCLEPROFILEDEF_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.IFCCIRCLEPROFILEDEF_1 = null;
            this.IFCARBITRARYCLOSEDPROFILEDEF_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.IFCARBITRARYCLOSEDPROFILEDEF_1 = null;
            this.IFCAXIS2PLACEMENT3D_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            this.IFCAXIS2PLACEMENT3D_2 = null;
            this.IFCDIRECTION_3ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();
            this.IFCDIRECTION_3 = null;
            // The depth runs from the third comma to the first ')'. For ...,#165605,1.880000) it
            // is 1.88, with no unit conversion, and 0 if parsing fails.
            double.TryParse(line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double delka);
            this.delka_4 = delka;

        }
    }
    /// <summary>
    /// Reads the same first four arguments as IFCEXTRUDEDAREASOLID, plus a fifth that names the end
    /// profile.
    /// </summary>
    public class IFCEXTRUDEDAREASOLIDTAPERED
    {
        public string Kod { get; set; }
        public string IFCName { get; set; }
        public string IFCCIRCLEPROFILEDEF_1ST { get; set; }
        public IFCCIRCLEPROFILEDEF IFCCIRCLEPROFILEDEF_1 { get; set; }
        public string IFCARBITRARYCLOSEDPROFILEDEF_1ST { get; set; }
        public IFCARBITRARYCLOSEDPROFILEDEF IFCARBITRARYCLOSEDPROFILEDEF_1 { get; set; }
        public string IFCAXIS2PLACEMENT3D_2ST { get; set; }
        public IFCAXIS2PLACEMENT3D IFCAXIS2PLACEMENT3D_2 { get; set; }
        public string IFCDIRECTION_3ST { get; set; }
        public IFCDIRECTION IFCDIRECTION_3 { get; set; }
        public double delka_4 { get; set; }
        public string IFCCIRCLEPROFILEDEF_5ST { get; set; }
        public IFCCIRCLEPROFILEDEF IFCCIRCLEPROFILEDEF_5 { get; set; }
        public string IFCARBITRARYCLOSEDPROFILEDEF_5ST { get; set; }
        public IFCARBITRARYCLOSEDPROFILEDEF IFCARBITRARYCLOSEDPROFILEDEF_5 { get; set; }

        public IFCEXTRUDEDAREASOLIDTAPERED(string line)
        {
            this.IFCName = "IFCEXTRUDEDAREASOLIDTAPERED";
            this.Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1),
                CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            this.IFCCIRCLEPROFILEDEF_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.IFCCIRCLEPROFILEDEF_1 = null;
            this.IFCARBITRARYCLOSEDPROFILEDEF_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            this.IFCARBITRARYCLOSEDPROFILEDEF_1 = null;
            this.IFCAXIS2PLACEMENT3D_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            this.IFCAXIS2PLACEMENT3D_2 = null;
            this.IFCDIRECTION_3ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();
            this.IFCDIRECTION_3 = null;
            // Here the depth ends at the fourth comma, and the end profile label runs from there
            // to the first ')'.
            double.TryParse(line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ',', 4) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double delka);
            this.delka_4 = delka;
            // As with the start profile, the end label is stored under both profile kinds, so both
            // properties hold the same text.
            this.IFCCIRCLEPROFILEDEF_5ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 4) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 4) - 1).Trim();
            this.IFCCIRCLEPROFILEDEF_5 = null;
            this.IFCARBITRARYCLOSEDPROFILEDEF_5ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 4) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 4) - 1).Trim();
            this.IFCARBITRARYCLOSEDPROFILEDEF_5 = null;

        }
    }
}
