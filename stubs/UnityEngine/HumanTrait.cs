// A plain stand-in for Unity's engine, not the engine: UnityEngine.HumanTrait with the members AnyIK calls.
// The humanoid hierarchy, and default muscle ranges in degrees held in the stand-in's own table.
namespace UnityEngine
{
    public static class HumanTrait
    {
        //Parent of each HumanBodyBones member, -1 for the Hips
        private static readonly int[] parentBones = { -1, 0, 0, 1, 2, 3, 4, 0, 7, 54, 9, 54, 54, 11, 12, 13, 14, 15, 16, 5, 6, 10, 10, 10, 17, 24, 25, 17, 27, 28, 17, 30, 31, 17, 33, 34, 17, 36, 37, 18, 39, 40, 18, 42, 43, 18, 45, 46, 18, 48, 49, 18, 51, 52, 8 };

        //Per bone: minimum x, y, z and maximum x, y, z; 0..0 marks an axis with no muscle
        private static readonly float[,] muscleRanges = {
            { 0, 0, 0, 0, 0, 0 },
            { -60, -60, -90, 60, 60, 50 },
            { -60, -60, -90, 60, 60, 50 },
            { -90, 0, -80, 90, 0, 80 },
            { -90, 0, -80, 90, 0, 80 },
            { 0, -30, -50, 0, 30, 50 },
            { 0, -30, -50, 0, 30, 50 },
            { -40, -40, -40, 40, 40, 40 },
            { -40, -40, -40, 40, 40, 40 },
            { -40, -40, -40, 40, 40, 40 },
            { -40, -40, -40, 40, 40, 40 },
            { 0, -15, -15, 0, 15, 30 },
            { 0, -15, -15, 0, 15, 30 },
            { -90, -100, -60, 90, 100, 100 },
            { -90, -100, -60, 90, 100, 100 },
            { -90, 0, -80, 90, 0, 80 },
            { -90, 0, -80, 90, 0, 80 },
            { 0, -40, -80, 0, 40, 80 },
            { 0, -40, -80, 0, 40, 80 },
            { 0, 0, -50, 0, 0, 50 },
            { 0, 0, -50, 0, 0, 50 },
            { 0, -20, -10, 0, 20, 15 },
            { 0, -20, -10, 0, 20, 15 },
            { 0, -10, -10, 0, 10, 10 },
            { 0, -25, -20, 0, 25, 20 },
            { 0, 0, -40, 0, 0, 35 },
            { 0, 0, -40, 0, 0, 35 },
            { 0, -20, -50, 0, 20, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -7.5f, -50, 0, 7.5f, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -7.5f, -50, 0, 7.5f, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -20, -50, 0, 20, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -25, -20, 0, 25, 20 },
            { 0, 0, -40, 0, 0, 35 },
            { 0, 0, -40, 0, 0, 35 },
            { 0, -20, -50, 0, 20, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -7.5f, -50, 0, 7.5f, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -7.5f, -50, 0, 7.5f, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, -20, -50, 0, 20, 50 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, -45, 0, 0, 45 },
            { 0, 0, 0, 0, 0, 0 },
        };

        public static int GetParentBone(int i)
        {
            return parentBones[i];
        }

        //Muscle number of a bone's axis (dofIndex 0..2), -1 where that axis has no muscle
        public static int MuscleFromBone(int i, int dofIndex)
        {
            return (muscleRanges[i, dofIndex] == 0f && muscleRanges[i, dofIndex + 3] == 0f) ? -1 : i * 3 + dofIndex;
        }

        public static float GetMuscleDefaultMin(int i)
        {
            return muscleRanges[i / 3, i % 3];
        }

        public static float GetMuscleDefaultMax(int i)
        {
            return muscleRanges[i / 3, i % 3 + 3];
        }
    }
}
