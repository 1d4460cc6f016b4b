using UnityEngine;

namespace AnyIKLibrary
{
	[System.Serializable()]
    public class UnityDefaultBoneLimitTemplate : BaseBoneLimitTemplate
    {
        public override Vector3 GetMinVectorForHumanBone(HumanBodyBones humanBone)
        {
            Vector3 retVect = minVector[(int)humanBone];

            int num = HumanTrait.MuscleFromBone((int)humanBone, 0);
            retVect.x = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(num);
            num = HumanTrait.MuscleFromBone((int)humanBone, 1);
            retVect.y = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(num);
            num = HumanTrait.MuscleFromBone((int)humanBone, 2);
            retVect.z = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMin(num);

            retVect = BoneData.CleanRotation(retVect);

            return retVect;
        }

        public override Vector3 GetMaxVectorForHumanBone(HumanBodyBones humanBone)
        {
            Vector3 retVect = maxVector[(int)humanBone];
            
            int num = HumanTrait.MuscleFromBone((int)humanBone, 0);
            retVect.x = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(num);
            num = HumanTrait.MuscleFromBone((int)humanBone, 1);
            retVect.y = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(num);
            num = HumanTrait.MuscleFromBone((int)humanBone, 2);
            retVect.z = (num == -1) ? 0f : HumanTrait.GetMuscleDefaultMax(num);

            retVect = BoneData.CleanRotation(retVect);

            return retVect;
        }
    }
}
