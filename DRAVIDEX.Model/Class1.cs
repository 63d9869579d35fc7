/*
 * An empty class whose only member is a parameterless constructor.
 */
namespace DRAVIDEX.Model
{
    public class Class1
    {
        public Class1()
        { }
    }
}
