/*
 * Checks what the bone structure coordinator decides about running the controllers on its object.
 * Turning IK off or disabling the component freezes hand, head and foot. Camera filtering skips a
 * controller whose rangeToProcess is shorter than the camera's distance. With useSceneCoordinator
 * set, processing waits for the scene coordinator's LateUpdate. A failing foot placement leg gets
 * its exception logged while the chain still reaches. The animator relay lets controllers on a
 * separate object find the character's Animator, either directly or by name.
 */
using AnyIKExample;
using UnityEngine;
using Xunit;

namespace AnyIKLibrary.Tests
{
    /// <summary>
    /// The bone structure coordinator's switches, the camera filter, the scene coordinator and the animator relay.
    /// </summary>
    public class CoordinationTests : SceneTest
    {
        /// <summary>
        /// The two cases are IK off with the component enabled, and the component disabled with IK
        /// on.
        /// </summary>
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void NothingMovesWithIKOrTheCoordinatorOff(bool ikEnabled, bool coordinatorEnabled)
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            scene.coordinator.ikEnabled = ikEnabled;
            scene.coordinator.enabled = coordinatorEnabled;
            scene.Start();
            // One measure per controller: hand distance for the chain, head angle for head look
            // and left foot height for foot placement.
            float[] before = { scene.HandDistanceToTarget(), scene.HeadAngleToTarget(), scene.Bone(HumanBodyBones.LeftFoot).position.y };

            scene.PlayFrames(1);

            Assert.Equal(before, new[] { scene.HandDistanceToTarget(), scene.HeadAngleToTarget(), scene.Bone(HumanBodyBones.LeftFoot).position.y });
        }

        /// <summary>
        /// The camera is 3.4 m away, so a 2 m range skips the chain and a 5 m range lets it run.
        /// </summary>
        [Theory]
        [InlineData(2f, false)] //the main camera is 3.4 m from the character
        [InlineData(5f, true)]
        public void CameraOutOfRangeStopsThatController(float rangeToProcess, bool chainRuns)
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            scene.coordinator.filterIKprocessByCamera = true;
            scene.chain.rangeToProcess = rangeToProcess;
            scene.Start();

            scene.PlayFrames(1);

            Assert.Equal(chainRuns, scene.HandDistanceToTarget() < 0.02f);
            // The head still turns, because only the chain's range was shortened.
            Assert.True(scene.HeadAngleToTarget() < 10f);
        }

        [Fact]
        public void SceneCoordinatorRunsTheRegisteredCharacters()
        {
            // Created before either character starts, so both can register with it; after both
            // Starts it holds two controllers.
            AnyIKSceneCoordinator sceneCoordinator = new GameObject("Scene Coordinator").AddComponent<AnyIKSceneCoordinator>();
            ExampleScene first = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            GameObject second = ExampleScene.BuildCharacter("Second", new Vector3(0.1f, 0, 0), "");
            Animator secondAnimator = second.GetComponent<Animator>();
            Transform secondHand = secondAnimator.GetBoneTransform(HumanBodyBones.RightHand);
            ExampleScene.AddCoordinator(second).useSceneCoordinator = true;
            // The second character's arm chain aims at the first scene's target, so both hands can
            // be checked against one point.
            ExampleScene.AddRightArmChain(second, first.target.transform);
            first.coordinator.useSceneCoordinator = true;
            first.Start();
            second.SendMessage("Start");
            Assert.Equal(2, sceneCoordinator.controllers.Count);
            float firstBefore = first.HandDistanceToTarget();
            float secondBefore = Vector3.Distance(secondHand.position, first.target.transform.position);

            // A normal frame on both characters moves neither hand, because their processing is
            // deferred to the scene coordinator.
            first.PlayFrames(1);
            secondAnimator.Update(ExampleScene.FrameTime);
            second.SendMessage("LateUpdate");
            Assert.Equal(firstBefore, first.HandDistanceToTarget());
            Assert.Equal(secondBefore, Vector3.Distance(secondHand.position, first.target.transform.position));

            // The scene coordinator's LateUpdate is what finally processes both characters.
            sceneCoordinator.gameObject.SendMessage("LateUpdate");
            Assert.True(first.HandDistanceToTarget() < 0.02f);
            Assert.True(Vector3.Distance(secondHand.position, first.target.transform.position) < 0.02f);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AControllersErrorIsLogged(bool useSceneCoordinator)
        {
            AnyIKSceneCoordinator sceneCoordinator = new GameObject("Scene Coordinator").AddComponent<AnyIKSceneCoordinator>();
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            scene.coordinator.useSceneCoordinator = useSceneCoordinator;
            // Jaw is missing from this rig, so processing the left leg throws the
            // NullReferenceException that the log must contain.
            scene.footPlacement.legList[0].footBone.humanoidBone = HumanBodyBones.Jaw; //a bone the rig lacks
            scene.Start();

            // The scene coordinator's LateUpdate is sent in both cases, so one action covers both
            // the direct path and the scene coordinator path.
            string log = LoggedDuring(() =>
            {
                scene.PlayFrames(1);
                sceneCoordinator.gameObject.SendMessage("LateUpdate");
            });

            Assert.Contains("NullReferenceException", log);
            Assert.True(scene.HandDistanceToTarget() < 0.02f);
        }

        /// <summary>
        /// When found by name, the first frame finds only the object and the second frame its
        /// Animator, so the hand moves only after two frames.
        /// </summary>
        [Theory]
        [InlineData(false, 1)] //gameObjectWithAnimator: found in the first frame
        [InlineData(true, 2)]  //by name: the object in the first frame, its Animator in the second
        public void AnimatorRelayFindsTheAnimatorOnAnotherObject(bool byName, int frames)
        {
            ExampleScene scene = ExampleScene.Build(ExampleScene.DefaultTargetPosition, 0.1f);
            // The character's own controllers are off, so only the chain on the IK object can move
            // the hand.
            scene.coordinator.ikEnabled = false;
            GameObject ikObject = new GameObject("IK");
            AnyIKAnimatorRelay relay = ikObject.AddComponent<AnyIKAnimatorRelay>();
            relay.tryToFindGameObjectByName = byName;
            relay.gameObjectName = "Character";
            if (!byName) relay.gameObjectWithAnimator = scene.character;
            ExampleScene.AddCoordinator(ikObject);
            AnyIKChainController chain = ExampleScene.AddRightArmChain(ikObject, scene.target.transform);
            // Before Start the Animator is still unknown, and CheckParameters reports only that,
            // including its leading and trailing newlines.
            Assert.Equal("\nAnimator will be detected at runtime.\n", chain.CheckParameters());
            ikObject.SendMessage("Start");

            for (int i = 0; i < frames; i++)
            {
                // Checked before each frame: the hand has not moved yet, which in the by-name case
                // includes the end of the first frame.
                Assert.True(scene.HandDistanceToTarget() > 0.4f);
                scene.animator.Update(ExampleScene.FrameTime);
                ikObject.SendMessage("LateUpdate");
            }

            Assert.Same(scene.animator, relay.GetAnimator());
            Assert.True(scene.HandDistanceToTarget() < 0.02f);
        }
    }
}
