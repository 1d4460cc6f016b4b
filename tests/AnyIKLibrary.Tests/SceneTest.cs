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
            foreach (GameObject gameObject in Object.FindObjectsOfType(typeof(GameObject)))
                Object.Destroy(gameObject);
        }
    }
}
