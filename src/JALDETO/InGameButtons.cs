/*
 * Declares an empty public class with no fields or methods.
 */
namespace JALDETO
{
    public class InGameButtons
    {
    }

}
