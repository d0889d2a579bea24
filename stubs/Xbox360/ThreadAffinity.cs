// Stand-in for the Xbox 360's Thread.SetProcessorAffinity(int), which pins a thread to one of the
// console's six hardware threads. Desktop .NET has no such call: here the OS schedules threads.
namespace System.Threading
{
    public static class ThreadAffinity
    {
        public static void SetProcessorAffinity(this Thread thread, int hardwareThread)
        {
        }
    }
}
