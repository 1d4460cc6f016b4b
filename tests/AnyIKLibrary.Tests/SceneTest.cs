using System.IO;
using UnityEngine;
using Xunit;

//The stand-in's scene is one static set of objects: tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// Each test starts from an empty scene.
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            // Tests look objects up by name (Ground, the debug markers), so leftovers from an
            // earlier test would be found instead.
            foreach (GameObject gameObject in Object.FindObjectsOfType(typeof(GameObject)))
                Object.Destroy(gameObject);
        }

        /// <summary>
        /// What Debug.Log wrote while the action ran.
        /// </summary>
        protected static string LoggedDuring(System.Action action)
        {
            // Console.Out is put back in finally, so a throwing action does not leave later output
            // captured.
            TextWriter console = System.Console.Out;
            StringWriter log = new StringWriter();
            System.Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(console);
            }
            return log.ToString();
        }
    }
}
