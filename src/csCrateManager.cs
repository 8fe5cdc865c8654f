/*
 * Places the current level's crates when the scene starts and records them in Global.gCrateList.
 * It shows only the level object matching Global.gPlayingLevel, spawns the position prefabs and
 * collects their CRATEPOS-tagged markers. In train mode every marker gets a crate; otherwise
 * random markers receive sets of one block, one glass and one wood crate, and the per-kind
 * remaining counters are reset. The markers are destroyed afterwards.
 */
using UnityEngine;
using System.Collections;

public class csCrateManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Level numbers start at 1; a zero or negative value is raised to 1 so the level lookup
        // and the loops below have something to work on.
        if (Global.gPlayingLevel < 1)
        {
            Global.gPlayingLevel = 1;
        }
        // Every LevelN object from 1 to LevelCount is switched off and only the current one is
        // switched back on; each must be found by that exact name.
        for (int i = 1; i <= ConstValue.LevelCount; i++)
        {
            GameObject goLevel = GameObject.Find("Level" + i.ToString());
            goLevel.SetActive(false);
            if (i == Global.gPlayingLevel)
            {
                goLevel.SetActive(true);
            }
        }

        if (Global.gfTrainMode)
        {
            Global.gCrateList.Clear();

            // Position prefabs accumulate: for level 3, CratePoses1, CratePoses2 and CratePoses3
            // are all spawned, so higher levels offer more markers.
            for (int i = 1; i <= Global.gPlayingLevel; i++)
            {
                Instantiate(Resources.Load("CratePoses/CratePoses" + i.ToString()));
            }

            GameObject[] markers = GameObject.FindGameObjectsWithTag("CRATEPOS");
            for (int i=0; i < markers.Length; i++)
            {
                GameObject go = markers[i];

                GameObject newCrate = null;
                // Kind follows the marker index modulo CrateKind: with three kinds, markers 0, 1,
                // 2, 3 get block, glass, wood, block. Each crate sits one unit above its marker
                // and takes the marker index as its ID.
                if (i % ConstValue.CrateKind == 0)
                {
                    newCrate = Instantiate(Resources.Load("pfCrates/BlockCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                }
                else if (i % ConstValue.CrateKind == 1)
                {
                    newCrate = Instantiate(Resources.Load("pfCrates/GlassCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                }
                else if (i % ConstValue.CrateKind == 2)
                {
                    newCrate = Instantiate(Resources.Load("pfCrates/WoodCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                }
                newCrate.GetComponent<csCrate>().ID = i;
                Global.gCrateList.Add(newCrate);
            }
            for (int i = 0; i < markers.Length; i++)
            {
                Destroy(markers[i]);
            }
        }
        else
        {
            if (Global.gPlayingLevel > 0)
            {
                // Two sets per level: level 2 gives four sets.
                CrateSetCount = Global.gPlayingLevel * 2;
            }
            else
            {
                CrateSetCount = ConstValue.TrainSetCount;
            }

            Global.gCrateList.Clear();

            for (int i = 1; i <= Global.gPlayingLevel; i++)
            {
                Instantiate(Resources.Load("CratePoses/CratePoses" + i.ToString()));
            }

            GameObject[] markers = GameObject.FindGameObjectsWithTag("CRATEPOS");

            // Markers are copied into a list so each used one can be removed, which keeps two
            // crates off the same marker.
            for (int i=0; i < markers.Length; i++)
            {
                CratePosList.Add(markers[i]);
            }

            int IDcount = 0;
            // Each pass places one crate of each kind at a random remaining marker with sequential
            // IDs; level 2 yields 12 crates with IDs 0 to 11 and needs at least 12 markers.
            for (int i = 0; i < CrateSetCount; i++)
            {
                int Index = UnityEngine.Random.Range(0, CratePosList.Count);
                if (Index >= CratePosList.Count - 1)
                {
                    Index = CratePosList.Count - 1;
                }
                GameObject go = (GameObject)CratePosList[Index];
                GameObject newCrate = Instantiate(Resources.Load("pfCrates/BlockCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                newCrate.GetComponent<csCrate>().ID = IDcount;
                IDcount++;
                Global.gCrateList.Add(newCrate);
                CratePosList.RemoveAt(Index);

                Index = UnityEngine.Random.Range(0, CratePosList.Count);
                if (Index >= CratePosList.Count - 1)
                {
                    Index = CratePosList.Count - 1;
                }
                go = (GameObject)CratePosList[Index];
                newCrate = Instantiate(Resources.Load("pfCrates/GlassCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                newCrate.GetComponent<csCrate>().ID = IDcount;
                IDcount++;
                Global.gCrateList.Add(newCrate);
                CratePosList.RemoveAt(Index);

                Index = UnityEngine.Random.Range(0, CratePosList.Count);
                if (Index >= CratePosList.Count - 1)
                {
                    Index = CratePosList.Count - 1;
                }
                go = (GameObject)CratePosList[Index];
                newCrate = Instantiate(Resources.Load("pfCrates/WoodCrate"), new Vector3(go.transform.position.x, go.transform.position.y + 1, go.transform.position.z), go.transform.rotation) as GameObject;
                newCrate.GetComponent<csCrate>().ID = IDcount;
                IDcount++;
                Global.gCrateList.Add(newCrate);
                CratePosList.RemoveAt(Index);
            }
            for (int i = 0; i < markers.Length; i++)
            {
                Destroy(markers[i]);
            }

            Global.CompleteCrateCount = 0;

            // Each kind's remaining count equals the crates of that kind placed above, one per
            // set.
            Global.RemainCrateCount1 = Global.gPlayingLevel * 2;
            Global.RemainCrateCount2 = Global.gPlayingLevel * 2;
            Global.RemainCrateCount3 = Global.gPlayingLevel * 2;
            if (Global.gPlayingLevel <= 0)
            {
                Global.RemainCrateCount1 = ConstValue.TrainSetCount;
                Global.RemainCrateCount2 = ConstValue.TrainSetCount;
                Global.RemainCrateCount3 = ConstValue.TrainSetCount;
            }
        }
	}

     private int CrateSetCount;

    /// <summary>
    /// Holds the markers not yet used in normal mode; filled and drained within Start.
    /// </summary>
    private ArrayList CratePosList = new ArrayList();
	// Update is called once per frame
	void Update ()
	{
	}
}
