/*
 * Drives one crate the crane carries. While the crate is hooked, a separate visual mesh follows
 * the attachment point; once Global reports it detached, the hinge is removed and the mesh follows
 * the body. On collision the crate's fate is settled. A matching target, or a RUBBISH zone reached
 * while unhooked, counts as success and adds coins. Landing on a target or the ground with
 * DropingH at least 1, or striking the crane, walls or a build wall, counts as breakage and costs
 * coins. Each outcome updates Global counters, plays sound and particles, saves, unregisters the
 * crate by ID and destroys it. Train mode skips the saved coin and remaining-count changes.
 */
using UnityEngine;

public class csCrate : MonoBehaviour {
	public Transform CenterOfMass;
	public float HangH = 10.0f;
	public Transform CreateMesh;
	public Transform AttatchPos;
	public bool fCrateDestroyed = false;
	private Vector3 prevPos;
	public float curSpeed_s;
	public bool fThrowed = false;
	public float DropingH = 0.0f;
	public int ID;
	// Use this for initialization
	void Start () {
		prevPos = new Vector3(0,0,0);
		// The physics body's balance point is taken from the CenterOfMass child's local offset
		// rather than the collider's default.
		rigidbody.centerOfMass = CenterOfMass.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Removing the joint as soon as Global clears the attached flag lets the crate fall freely
		// instead of staying pinned to the hook.
		if(!Global.fCrateAttatched &&
			hingeJoint != null) {
			Destroy(GetComponent<HingeJoint>());
		}
		if(!Global.fCrateAttatched) {
			AttatchPos = null;
		}
		// While hooked, the mesh copies the attachment point's pose instead of the physics body's;
		// this lets the visible crate sit exactly on the hook.
		if(AttatchPos != null) {
			CreateMesh.position = AttatchPos.position;
			CreateMesh.eulerAngles = AttatchPos.eulerAngles;
		}
		else {
			CreateMesh.position = transform.position;
			CreateMesh.eulerAngles = transform.eulerAngles;
		}
		
		// HangH is restored to 10 whenever the crate is unhooked, so the low-hang exemption for
		// crane contact below only applies while it hangs.
		if(!Global.fCrateAttatched) {
			HangH = 10.0f;
		}
	}
	void OnCollisionEnter(Collision other) {
		if(Global.GameState == ConstValue.gsFinished) {
			return;
		}
		bool fHitted = false;
		// The length check stops Substring from throwing on tags shorter than six characters. Any
		// tag beginning with TARGET counts.
		if(other.gameObject.tag.Length >= 6
			&& other.gameObject.tag.Substring(0,6) == "TARGET") {
			fHitted = true;
		}
		if(fHitted) {
			// Drop height is checked before kind. A drop of 1 or more breaks the crate even on a
			// matching target. A low contact with a target of another kind does nothing in this
			// block.
			if(DropingH >= 1.0f) {
				Global.fCrateAttatched = false;
				Global.tAttatchedCrate = null;
				if(!Global.fSoundOff) {
					Global.gSndBroken.audio.Play();
				}
				if(Global.gfTrainMode) {
				}
				else {
					Global.DecreaseRemainCount(this.gameObject.tag);
					Global.DecreaseCoin(ConstValue.GetCrateCoin(this.gameObject.tag));
					Global.SaveData();
				}
				// Lost coins are tallied for the result screen in both modes, even though the
				// saved balance only drops outside train mode.
				Global.gLostCoins += ConstValue.GetCrateCoin(this.gameObject.tag);
				Global.partCrateBroken.transform.position = this.transform.position;
				Global.partCrateBroken.Play();
				Global.partCoinDown.Play();
				Global.CheckBonusGettable();
				Global.SaveData();
				Global.RemoveCrate(ID);
				Destroy(this.gameObject);	
			}
			else if(Global.IsSameKind(this.gameObject.tag, other.gameObject.tag)) {
				Global.fCrateAttatched = false;
				Global.tAttatchedCrate = null;
				if(!Global.fSoundOff) {
					Global.gSndSuccess.audio.Play();
				}
				if(Global.gfTrainMode) {
				}
				else {
					Global.DecreaseRemainCount(this.gameObject.tag);
					Global.UserData.Coin += ConstValue.GetCrateCoin(this.gameObject.tag);
					Global.SaveData();
				}
				Global.gGetCoins += ConstValue.GetCrateCoin(this.gameObject.tag);
				Global.RemoveTargetPos(other.gameObject.tag);
				Global.partCrateSuccess.transform.position = this.transform.position;
				Global.partCrateSuccess.Play();
				Global.partCoinUp.Play();
				Global.CheckBonusGettable();
				
				Global.SaveData();
				Global.RemoveCrate(ID);
				Destroy(this.gameObject);
			}
		}
		// Ground contact only breaks the crate after a drop of at least 1; a gentle touchdown is
		// ignored.
		if(other.gameObject.tag == "GROUND" && DropingH >= 1.0f) {
			if(!Global.fSoundOff) {
				Global.gSndBroken.audio.Play();
			}
			if(Global.gfTrainMode) {
			}
			else {
				Global.DecreaseRemainCount(this.gameObject.tag);
				Global.DecreaseCoin(ConstValue.GetCrateCoin(this.gameObject.tag));
				Global.SaveData();
			}
			Global.gLostCoins += ConstValue.GetCrateCoin(this.gameObject.tag);
			Global.partCrateBroken.transform.position = this.transform.position;
			Global.partCrateBroken.Play();
			Global.partCoinDown.Play();
			Global.CheckBonusGettable();
			Global.SaveData();
			Global.RemoveCrate(ID);
			Destroy(this.gameObject);	
		}
		if(other.gameObject.tag == "CRANE" ||
			other.gameObject.tag == "RUBBISHWALL" ||
			other.gameObject.tag == "WALLGROUP" ||
			other.gameObject.tag == "BUILDWALL") {
			// Brushing the crane while HangH is 0.5 or less is ignored; any other contact with
			// these four tags breaks the crate.
			if(other.gameObject.tag == "CRANE" && HangH <= 0.5f ) {
				return;
			}
			Global.fCrateAttatched = false;
			Global.tAttatchedCrate = null;
			if(!Global.fSoundOff) {
				Global.gSndBroken.audio.Play();
			}
			if(Global.gfTrainMode) {
			}
			else {
				Global.DecreaseRemainCount(this.gameObject.tag);
				Global.DecreaseCoin(ConstValue.GetCrateCoin(this.gameObject.tag));
				Global.SaveData();
			}
			Global.gLostCoins += ConstValue.GetCrateCoin(this.gameObject.tag);
			Global.partCrateBroken.transform.position = this.transform.position;
			Global.partCrateBroken.Play();
			Global.partCoinDown.Play();
			Global.CheckBonusGettable();
			Global.SaveData();
			// Hitting a build wall also undoes the most recent construction: the last entry of
			// ConstructedList is hidden and returned to TargetBuilding. With nothing built, it
			// flags the building as destroyed, except in train mode.
			if(other.gameObject.tag == "BUILDWALL") {
				if(Global.ConstructedList.Count > 0) {
					GameObject go = (GameObject) Global.ConstructedList[Global.ConstructedList.Count-1];
					Global.ConstructedList.RemoveAt(Global.ConstructedList.Count-1);
					Global.partBuildBroken.transform.position = go.transform.position;
					Global.partBuildBroken.Play();
					go.SetActive(false);
					Global.TargetBuilding.Add(go);
				}
				else {
					if(!Global.gfTrainMode) {
						Global.fBuildingDestroyed = true;
					}
				}
			}
			Global.RemoveCrate(ID);
			Destroy(this.gameObject);	
		}
		// Delivery to RUBBISH only counts once the crate is unhooked, so swinging a hanging crate
		// through the zone scores nothing.
		if(other.gameObject.tag == "RUBBISH" && !Global.fCrateAttatched) {
			Global.eCratePlaced = true;
			Global.CompleteCrateCount++;
			if(!Global.fSoundOff) {
				Global.gSndComplete.audio.Play();
			}
			Global.gGetCoins += ConstValue.GetCrateCoin(this.gameObject.tag);
			if(!Global.gfTrainMode) {
				Global.UserData.Coin += ConstValue.GetCrateCoin(this.gameObject.tag);
				Global.SaveData();
				Global.DecreaseRemainCount(this.gameObject.tag);
			}
			Global.partCrateSuccess.transform.position = this.transform.position;
			Global.partCrateSuccess.Play();
			Global.partCoinUp.Play();
			Global.CheckBonusGettable();
			Global.SaveData();
			Global.RemoveCrate(ID);
			Destroy(this.gameObject);
		}
	}
}
