/*
 * At start, clones the scene object "Grid_00" rows × cols times under the same parent to lay out a
 * staggered hex-style board.
 */
using UnityEngine;

public class Logic_Fight : MonoBehaviour {

    GameObject grid00;

    public int cols = 8;
    public int rows = 7;
    
    void Start () {
        float gapLen = 1.42f;
        grid00 = GameObject.Find("Grid_00");
        Vector3 pos = grid00.transform.position;

        for(int row = 0; row < rows; row++)
        {
            for(int col = 0; col < cols; col++)
            {
                GameObject grid = GameObject.Instantiate<GameObject>(grid00);
                grid.transform.SetParent(grid00.transform.parent);

                // With gapLen 1.42 the column step is 1.2212, odd rows shift by 0.6106, and each
                // row moves 1.065 along -z.
                float posx = pos.x + gapLen * 0.86f * col  +  ( (row%2==1) ?  gapLen * 0.43f : 0 );
                grid.transform.position = new Vector3( posx , pos.y , pos.z - gapLen * 0.75f * row );
            }
        }
    }
    

    void Update () {
	
	}
}
