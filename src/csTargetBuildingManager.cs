/*
 * Builds the hidden target building for the current level, stored in Global.TargetBuilding as the
 * roof first, then floors from top to bottom.
 */
using UnityEngine;

public class csTargetBuildingManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Global.TargetBuilding.Clear();
        Global.ConstructedList.Clear();

        if (Global.gPlayingLevel > 0)
        {
            GameObject go=null;
            go = Instantiate(Resources.Load("Building/Roof")) as GameObject;
            // For level 3 the roof sits at 2 × cFloorH and floors at cFloorH and 0; level 1 gets
            // only a roof at ground height.
            go.transform.position = new Vector3(0, (Global.gPlayingLevel-1) * ConstValue.cFloorH, 0);
            go.SetActive(false);
            Global.TargetBuilding.Add(go);
            for (int i = Global.gPlayingLevel - 2; i >= 0; i--)
            {
                go = Instantiate(Resources.Load("Building/Floor")) as GameObject;
                go.transform.position = new Vector3(0, i * ConstValue.cFloorH, 0);
                go.SetActive(false);
                Global.TargetBuilding.Add(go);
            }
            Global.GenerateTargetCratePoses();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
