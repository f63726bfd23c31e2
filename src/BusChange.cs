/*
 * Retextures the vehicle mesh on load from the saved "Vehicle" choice: values 0 to 3 pick one of
 * four texture sets, and material slot i takes entry i of that set.
 */
using UnityEngine;

public class BusChange : MonoBehaviour {

	private MeshRenderer   myMesh;
   	public Texture[] textures1;
   	public Texture[] textures2;
   	public Texture[] textures3;
   	public Texture[] textures4;
   	private int index;
	void Awake () {
		myMesh=GetComponent<MeshRenderer>();

		// GetInt returns 0 when nothing is saved, so the first set is the default. Any other value
		// leaves the mesh unchanged, and the chosen array needs at least as many textures as the
		// mesh has materials.
		index=PlayerPrefs.GetInt("Vehicle");

		if(index==0)
		{
			for (int i=0;i<myMesh.materials.Length;i++ )
			{
				myMesh.materials[i].mainTexture=textures1[i];
			}
		}
		else if(index==1)
		{
			for (int i=0;i<myMesh.materials.Length;i++ )
			{
				myMesh.materials[i].mainTexture=textures2[i];
			}
		}
        else if (index == 2)
        {
            for (int i = 0; i < myMesh.materials.Length; i++)
            {
                myMesh.materials[i].mainTexture = textures3[i];
            }
        }
        else if (index == 3)
        {
            for (int i = 0; i < myMesh.materials.Length; i++)
            {
                myMesh.materials[i].mainTexture = textures4[i];
            }
        }
    }

}
