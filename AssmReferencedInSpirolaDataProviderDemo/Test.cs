// The small assembly that the demo data-provider plug-in (004) references, to show that a
// plug-in's own references are loaded with it. The first commit does not hold it; this holds
// only what 004's Provider calls.
namespace AssmReferencedInSpirolaDataProviderDemo
{
    public class Test
    {
        public void DoSomething()
        {
        }
    }
}
