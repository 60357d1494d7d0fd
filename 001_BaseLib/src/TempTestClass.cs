/*
 * Holds a single public integer field.
 */
namespace Base_Lib
{
    public class TempTestClass
    {
        public int TEST1;
    }
}
