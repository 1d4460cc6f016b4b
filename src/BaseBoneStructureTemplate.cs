/*
 * Base template whose default axis conversion passes the two limit vectors through unchanged as a
 * two-element array, minimum first and maximum second, and whose default pose is identity for
 * every bone index below HumanBodyBones.LastBone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyIKLibrary
{
    [System.Serializable]
	public abstract class BaseBoneStructureTemplate {
		public Quaternion headForvardVectorFactor = Quaternion.identity;
		
		public virtual Vector3[] GetAxisConvertedVectorForHumanBone(Vector3 minVector, Vector3 maxVector, HumanBodyBones humanBone){
			// Element 0 is the minimum and element 1 the maximum, matching how
			// BoneData.CalculateLimitedRotation reads the converted pair.
			return new Vector3[] {minVector, maxVector};
		}

		public virtual List<Quaternion> GetDefaultPoseLocalRotations(){
			List<Quaternion> defaultLocalRotations = new List<Quaternion>();
			
			for(int i = 0; i < (int)HumanBodyBones.LastBone; i++){
				defaultLocalRotations.Add(Quaternion.identity);
			}

			return defaultLocalRotations;
		}

	}

}
