/*
 * Plain particle-effect settings; only GetLifeTime computes anything.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectData
{
    public EffectData() { }

    public class ParticleData{
		public int Id; 
		public string Name; 
		public string MaterialName; 
		public string TextureName; 
		public float LifeTime = 0; 
        public float FPS = 30;
        public int Grid_X; 
        public int Grid_Y; 
		public int Prototype;
		/// <summary>
		/// A LifeTime of -1 means derive it from the sheet: Grid_X 4, Grid_Y 4 and FPS 30 give
		/// 16/30, about 0.53 seconds. Any other value, including the default 0, is returned
		/// unchanged.
		/// </summary>
		public float GetLifeTime()
		{
			if(LifeTime != -1)
				return LifeTime;
			
			return Grid_X*Grid_Y/(float)FPS;
		}
		
		public Vector3 Scale_Transform  = new Vector3(1,1,1);
		public Vector3 Scale_Particle = new Vector3(1,1,1);
		//エフェクトの出現と同時に同フレーム出現させるサブエフェクトのID		 
		public List<int> SubParticleIdList = new List<int>();
	}
}
