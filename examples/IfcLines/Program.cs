// Reads an .ifc file line by line with BelriVel's readers and prints what each reader set.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BelriVel;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: IfcLines <file.ifc>");
    return 1;
}

foreach (string line in File.ReadLines(args[0]))
{
    Match match = Regex.Match(line, @"^\s*#\d+\s*=\s*(\w+)\s*\(");
    if (!match.Success)
    {
        continue;
    }
    // IFCBUILDINGELEMENTPROXY lines share IFCFLOWTERMINAL's layout and are read by it.
    string name = match.Groups[1].Value == "IFCBUILDINGELEMENTPROXY" ? "IFCFLOWTERMINAL" : match.Groups[1].Value;
    ConstructorInfo reader = typeof(CustomIndex).Assembly.GetType("BelriVel." + name)?.GetConstructor(new[] { typeof(string) });
    if (reader == null)
    {
        continue;
    }
    try
    {
        object entity = reader.Invoke(new object[] { line });
        // Fields whose tag or layout is absent keep null or a marker built from int.MinValue or
        // double.MinValue; those are left out.
        Console.WriteLine(string.Join(" ", entity.GetType().GetProperties()
            .Select(p => (p.Name, Value: p.GetValue(entity)))
            .Where(p => p.Value is not (null or int.MinValue or double and <= -1e300))
            .Select(p => p.Value is IList list ? $"{p.Name}=[{string.Join(", ", list.Cast<object>())}]" : $"{p.Name}={p.Value}")));
    }
    catch (TargetInvocationException e)
    {
        Console.WriteLine($"{line.Trim()} -> {e.InnerException.GetType().Name}: {e.InnerException.Message}");
    }
}
return 0;
