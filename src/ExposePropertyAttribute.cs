// Marks a property to show in the inspector.
public class ExposePropertyAttribute : System.Attribute
{
}
