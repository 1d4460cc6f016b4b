using System;
using UnityEngine;

namespace AnyIKLibrary
{
    /// <summary>
    /// Declares no overrides, so every member comes from BaseBoneStructureTemplate.
    /// </summary>
    [System.Serializable]
	public class MakehumanBoneStructureTemplate : BaseBoneStructureTemplate {
		
		//No MakeHuman rig data ships with AnyIK, so this template keeps the base axis conversion and default pose.
		public MakehumanBoneStructureTemplate() {}
		
	}

}
