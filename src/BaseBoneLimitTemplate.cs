/*
 * Holds two parallel tables of per-axis angle bounds in degrees, one of minimums and one of
 * maximums, built in the constructor and read by casting a HumanBodyBones value to an array index.
 * Entry i of minVector and entry i of maxVector form one range per axis. Each minimum component is
 * zero or negative and each maximum is zero or positive, though some ranges are not symmetric.
 * Both lookups are virtual, so a subclass can return other bounds without replacing the tables.
 */
using System;
using UnityEngine;

namespace AnyIKLibrary
{
    [System.Serializable]
	public abstract class BaseBoneLimitTemplate {
		/// <summary>
		/// Minimum bounds, one Vector3 per bone index; must stay the same length as maxVector
		/// because both are read with the same index.
		/// </summary>
		public Vector3[] minVector;
		/// <summary>
		/// Maximum bounds paired index-for-index with minVector.
		/// </summary>
		public Vector3[] maxVector;
		
		/// <summary>
		/// Fills both tables with 55 entries, indexes 0 to 54, so any bone whose enum value casts
		/// above 54 is out of range.
		/// </summary>
		public BaseBoneLimitTemplate(){
			// A component of 0 in both tables is a zero-width range, for example index 3 with Y
			// bounds 0 to 0, while X runs -90 to 90.
			minVector = new Vector3[] {
				new Vector3(0,0,0), //[0]
				new Vector3(-60,-60,-90), //[1]
				new Vector3(-60,-60,-90), //[2]
				new Vector3(-90,0,-80), //[3]
				new Vector3(-90,0,-80), //[4]
				new Vector3(0,-30,-50), //[5]
				new Vector3(0,-30,-50), //[6]
				new Vector3(-40,-40,-40), //[7]
				new Vector3(-40,-40,-40), //[8]
				new Vector3(-40,-40,-40), //[9]
				new Vector3(-40,-40,-40), //[10]
				new Vector3(0,-15,-15), //[11]
				new Vector3(0,-15,-15), //[12]
				new Vector3(-90,-100,-60), //[13]
				new Vector3(-90,-100,-60), //[14]
				new Vector3(-90,0,-80), //[15]
				new Vector3(-90,0,-80), //[16]
				new Vector3(0,-40,-80), //[17]
				new Vector3(0,-40,-80), //[18]
				new Vector3(0,0,-50), //[19]
				new Vector3(0,0,-50), //[20]
				new Vector3(0,-20,-10), //[21]
				new Vector3(0,-20,-10), //[22]
				new Vector3(0,-10,-10), //[23]
				new Vector3(0,-25,-20), //[24]
				new Vector3(0,0,-40), //[25]
				new Vector3(0,0,-40), //[26]
				new Vector3(0,-20,-50), //[27]
				new Vector3(0,0,-45), //[28]
				new Vector3(0,0,-45), //[29]
				new Vector3(0,-7.5f, -50), //[30]
				new Vector3(0,0,-45), //[31]
				new Vector3(0,0,-45), //[32]
				new Vector3(0,-7.5f, -50), //[33]
				new Vector3(0,0,-45), //[34]
				new Vector3(0,0,-45), //[35]
				new Vector3(0,-20,-50), //[36]
				new Vector3(0,0,-45), //[37]
				new Vector3(0,0,-45), //[38]
				new Vector3(0,-25,-20), //[39]
				new Vector3(0,0,-40), //[40]
				new Vector3(0,0,-40), //[41]
				new Vector3(0,-20,-50), //[42]
				new Vector3(0,0,-45), //[43]
				new Vector3(0,0,-45), //[44]
				new Vector3(0,-7.5f, -50), //[45]
				new Vector3(0,0,-45), //[46]
				new Vector3(0,0,-45), //[47]
				new Vector3(0,-7.5f, -50), //[48]
				new Vector3(0,0,-45), //[49]
				new Vector3(0,0,-45), //[50]
				new Vector3(0,-20,-50), //[51]
				new Vector3(0,0,-45), //[52]
				new Vector3(0,0,-45), //[53]
				new Vector3(0,0,0) //[54]
				}; 

			// Ranges here can be lopsided, for example index 1 gives Z from -90 up to only 50.
			maxVector = new Vector3[] { 
				new Vector3(0,0,0), //[0]
				new Vector3(60,60,50), //[1]
				new Vector3(60,60,50), //[2]
				new Vector3(90,0,80), //[3]
				new Vector3(90,0,80), //[4]
				new Vector3(0,30,50), //[5]
				new Vector3(0,30,50), //[6]
				new Vector3(40,40,40), //[7]
				new Vector3(40,40,40), //[8]
				new Vector3(40,40,40), //[9]
				new Vector3(40,40,40), //[10]
				new Vector3(0,15,30), //[11]
				new Vector3(0,15,30), //[12]
				new Vector3(90,100,100), //[13]
				new Vector3(90,100,100), //[14]
				new Vector3(90,0,80), //[15]
				new Vector3(90,0,80), //[16]
				new Vector3(0,40,80), //[17]
				new Vector3(0,40,80), //[18]
				new Vector3(0,0,50), //[19]
				new Vector3(0,0,50), //[20]
				new Vector3(0,20,15), //[21]
				new Vector3(0,20,15), //[22]
				new Vector3(0,10,10), //[23]
				new Vector3(0,25,20), //[24]
				new Vector3(0,0,35), //[25]
				new Vector3(0,0,35), //[26]
				new Vector3(0,20,50), //[27]
				new Vector3(0,0,45), //[28]
				new Vector3(0,0,45), //[29]
				new Vector3(0,7.5f, 50), //[30]
				new Vector3(0,0,45), //[31]
				new Vector3(0,0,45), //[32]
				new Vector3(0,7.5f, 50), //[33]
				new Vector3(0,0,45), //[34]
				new Vector3(0,0,45), //[35]
				new Vector3(0,20,50), //[36]
				new Vector3(0,0,45), //[37]
				new Vector3(0,0,45), //[38]
				new Vector3(0,25,20), //[39]
				new Vector3(0,0,35), //[40]
				new Vector3(0,0,35), //[41]
				new Vector3(0,20,50), //[42]
				new Vector3(0,0,45), //[43]
				new Vector3(0,0,45), //[44]
				new Vector3(0,7.5f, 50), //[45]
				new Vector3(0,0,45), //[46]
				new Vector3(0,0,45), //[47]
				new Vector3(0,7.5f, 50), //[48]
				new Vector3(0,0,45), //[49]
				new Vector3(0,0,45), //[50]
				new Vector3(0,20,50), //[51]
				new Vector3(0,0,45), //[52]
				new Vector3(0,0,45), //[53]
				new Vector3(0,0,0) //[54]
				}; 
		}

		/// <summary>
		/// Casts the enum straight to an index, so no range check is made and an index past the
		/// table end throws IndexOutOfRangeException.
		/// </summary>
		public virtual Vector3 GetMinVectorForHumanBone(HumanBodyBones humanBone) {
			return minVector[(int)humanBone];
		}

		/// <summary>
		/// Same direct index as the minimum lookup; for index 13 it returns (90,100,100) against a
		/// minimum of (-90,-100,-60).
		/// </summary>
		public virtual Vector3 GetMaxVectorForHumanBone(HumanBodyBones humanBone) {
			return maxVector[(int)humanBone];
		}

	}

}
