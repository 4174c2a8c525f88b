/*
 * No members and no string constructor, so IfcLines skips these lines.
 */
namespace BelriVel
{
    public class IFCARBITRARYCLOSEDPROFILEDEF
    {
    }
}
