// Stand-in for the Unity engine's Application: opening a page is printed; quitting tells the scripts and the host.
namespace UnityEngine
{
    public static class Application
    {
        public static event System.Action quitting;

        public static void OpenURL(string url)
        {
            System.Console.WriteLine("Open URL " + url);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Engine.Behaviours())
            {
                Engine.Send(b, "OnApplicationQuit");
            }
            quitting?.Invoke();
        }
    }
}
