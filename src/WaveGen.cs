using UnityEngine;

/// <summary>
/// Animates the mesh every frame as a sine wave plus Perlin noise added to the original vertex
/// heights.
/// </summary>
public class WaveGen : MonoBehaviour {
	Vector3[] baseHeight;
	float scale=0.1f;
	float speed=1f;
	
	float noiseStrength=1f;
	
	float noiseWalk=1f;
	
	// Update is called once per frame
	void Update () {
		Mesh mesh=GetComponent<MeshFilter>().mesh;
		
		// Captured once so each frame offsets from the rest shape instead of stacking on the last
		// frame.
		if(baseHeight==null)
			baseHeight=mesh.vertices;
		
		Vector3[] vertices=new Vector3[baseHeight.Length];
		
		for(int i=0;i<vertices.Length;i++)
		{
			Vector3 vertex=baseHeight[i];
			//here the vertex.y tells the wave generate for same x size
			//if the vertex.y is removed still you can get the good shapes for high scale value 
			vertex.y+=Mathf.Sin(Time.time*speed+baseHeight[i].x+baseHeight[i].y+baseHeight[i].z)*scale;
			
			//Mathf.PerlinNoise renders random value in the form of float
			vertex.y+=Mathf.PerlinNoise(baseHeight[i].x+noiseWalk,baseHeight[i].y+Mathf.Sin(Time.time*0.1f))*noiseStrength;
			vertices[i]=vertex;
		}
		mesh.vertices=vertices;
		// Normals must follow the moved vertices or lighting keeps the flat shape.
		mesh.RecalculateNormals();
	}
}
