/*
 * Concrete template that adds nothing, keeping every base behavior.
 */
using System;
using UnityEngine;

namespace AnyIKLibrary
{
    [System.Serializable]
	public class DefaultBoneStructureTemplate : BaseBoneStructureTemplate {
		
		public DefaultBoneStructureTemplate() {}
		
	}

}
