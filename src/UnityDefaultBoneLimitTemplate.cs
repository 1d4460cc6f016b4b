/*
 * Supplies per-bone rotation limits from Unity's default humanoid muscle ranges. For each of a
 * bone's three degrees of freedom, it looks up the muscle with HumanTrait and uses that muscle's
 * default min or max, then passes the vector through BoneData.CleanRotation.
 */
using UnityEngine;

namespace AnyIKLibrary
{
	[System.Serializable()]
    public class UnityDefaultBoneLimitTemplate : BaseBoneLimitTemplate
    {
        public override Vector3 GetMinVectorForHumanBone(HumanBodyBones humanBone)
        {
            Vector3 retVect = minVector[(int)humanBone];

            // Degrees of freedom 0, 1 and 2 fill x, y and z. MuscleFromBone returns -1 when the
            // bone has no muscle on an axis, so a bone with a muscle only on axis 0 yields
            // (defaultMin, 0, 0).
            int muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 0);
            retVect.x = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(muscleIndex);
            muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 1);
            retVect.y = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(muscleIndex);
            muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 2);
            retVect.z = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(muscleIndex);

            retVect = BoneData.CleanRotation(retVect);

            return retVect;
        }

        public override Vector3 GetMaxVectorForHumanBone(HumanBodyBones humanBone)
        {
            Vector3 retVect = maxVector[(int)humanBone];
            
            // Mirrors the minimum lookup using GetMuscleDefaultMax.
            int muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 0);
            retVect.x = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(muscleIndex);
            muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 1);
            retVect.y = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(muscleIndex);
            muscleIndex = HumanTrait.MuscleFromBone((int)humanBone, 2);
            retVect.z = (muscleIndex == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(muscleIndex);

            retVect = BoneData.CleanRotation(retVect);

            return retVect;
        }
    }
}
