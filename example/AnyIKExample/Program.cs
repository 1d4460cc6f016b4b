/*
 * Runs the example from the command line: builds an ExampleScene at the given or default target
 * and step height, and prints any setup problems the three controllers report. It then sends Start
 * and prints the hand's distance to the target, the head's angle to it and the foot and hip
 * heights, before and after three frames.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace AnyIKExample
{
    /// <summary>
    /// Builds a character with a chain, a head look and a foot placement controller, plays a few frames
    /// and prints what moved. Arguments, all optional: x y z [stepHeight].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With fewer than three arguments the default target is used; a fourth argument sets
            // the step height, otherwise 0.1 m, and Build adds no step for 0 or less.
            Vector3 targetPosition = args.Length >= 3 ? new Vector3(Parse(args[0]), Parse(args[1]), Parse(args[2])) : ExampleScene.DefaultTargetPosition;
            float stepHeight = args.Length >= 4 ? Parse(args[3]) : 0.1f;

            ExampleScene scene = ExampleScene.Build(targetPosition, stepHeight);
            PrintCheck("AnyIKChainController", scene.chain.CheckParameters());
            PrintCheck("AnyIKHeadLookController", scene.headLook.CheckParameters());
            PrintCheck("AnyIKFootPlacementController", scene.footPlacement.CheckParameters());

            scene.Start();
            Print("Before", scene);
            // The stub animator's first Update only records the pose, and each later one restores
            // it before LateUpdate, so the controllers start every frame from the same pose.
            scene.PlayFrames(3);
            Print("After 3 frames", scene);
        }

        private static void Print(string title, ExampleScene scene)
        {
            Console.WriteLine(title + ":");
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  right hand to target: {0:F3} m", scene.HandDistanceToTarget()));
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  head forward to target: {0:F1} degrees", scene.HeadAngleToTarget()));
            foreach (HumanBodyBones foot in new[] { HumanBodyBones.LeftFoot, HumanBodyBones.RightFoot })
            {
                Vector3 position = scene.Bone(foot).position;
                // GroundHeightUnder gives -1 where no box lies under the foot, so -1.000 means no
                // ground found, not a depth.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1:F3} m, ground under it {2:F3} m", foot, position.y, ExampleScene.GroundHeightUnder(position)));
            }
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  hips: {0:F3} m", scene.Bone(HumanBodyBones.Hips).position.y));
        }

        private static void PrintCheck(string controller, string message)
        {
            // An empty message means nothing to report; double newlines are collapsed, so "a\n\nb"
            // prints as "a\nb".
            if (message != "") Console.WriteLine(controller + ":" + message.Replace("\n\n", "\n"));
        }

        private static float Parse(string text)
        {
            // Invariant culture makes "0.5" parse the same under any system locale; text that is
            // not a number throws and ends the program.
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
