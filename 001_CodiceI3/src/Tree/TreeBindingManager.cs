using System.Reflection;

namespace Codice.I3.Tree
{
    /// <summary>
    /// Reads the members of the objects bound to the nodes by name.
    /// </summary>
    public class TreeBindingManager
    {
        /// <summary>
        /// The value of the public property or field called member, or null when the object is
        /// null or has no such member.
        /// </summary>
        public object GetMemberValue(object data, string member)
        {
            if (data == null || member == null || member == "")
                return null;

            PropertyInfo property = data.GetType().GetProperty(member,
                BindingFlags.Public | BindingFlags.Instance);
            if (property != null)
                return property.GetValue(data, null);

            FieldInfo field = data.GetType().GetField(member,
                BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
                return field.GetValue(data);

            return null;
        }
    }
}
