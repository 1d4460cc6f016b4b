/*
 * Serializable holder for one leg's toe and foot bones, its measured foot dimensions, and the
 * flags and targets that record ground contact, kept together with that leg's IK processor and
 * parameters. It has no logic; other code fills and reads its fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace AnyIKLibrary
{
    [Serializable]
    public class LegData
    {
        public LegData() { }
        public string name;
        public BoneData toeBone;
        public List<Transform> toeList;
        public BoneData footBone;
        public AnyIKProcessingParameters anyIKProcessingParameters;

        public float ankleHeight;
        public float ankleToFrontEnd;
        public float ankleToBackEnd;
        public float footLength;

        public bool didRaycastHit = false;
        public bool onGround = false;
        public Vector3 targetPosition;
        public Quaternion targetRotation;
        public Quaternion targetToeRotation;
        public bool groundIsHigherThanBone = false;
        public float footRootYdiff = 0f;
    
        /// <summary>
        /// Starts as Unity's Vector3.forward, (0,0,1), until it is assigned.
        /// </summary>
        public Vector3 footForwardVector = Vector3.forward;

        public IAnyIKProcessor ikProcessor;
    }
}
