/*
 * Three-cell carousel for picking a fighter, either for the player, with a roster built from the
 * unlocked flags in PlayerSettings, or for the enemy, with a fixed wolf and tiger pair. Start
 * fills parallel arrays of sprites, names, colors and defeat flags, restores the saved index and
 * draws the previous, current and next avatars. PrevClick and NextClick move the index by one
 * within bounds, redraw, and write the choice back to the shared settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAvatar : MonoBehaviour {

    /// <summary>
    /// Set in the Inspector; it chooses the roster, which saved selection fields are read and
    /// written, and whether defeat markers are shown.
    /// </summary>
    public bool IsEnemy=false; 

    Sprite[] avatars;
    string[] pnames;
    Color32[] pcolors;
    bool[] pdefeats;
    Image[] cells;
    GameObject PrevDEF;
    GameObject DEF;
    GameObject NextDEF;

    int selected_num;
	string selected_name;
    /// <summary>
    /// Count of filled slots in the five-entry arrays. While Start fills them it is also the next
    /// free slot, so unlocked fighters are packed from index 0 in the fixed order ram, monkey,
    /// wolf, bear, tiger.
    /// </summary>
    int enabled_pups;

	// Use this for initialization
	void Start () {

        if (IsEnemy) {
            PrevDEF = GameObject.Find("PrevDef");
            DEF = GameObject.Find("Def");
            NextDEF = GameObject.Find("NextDef");

            PrevDEF.SetActive(false);
            DEF.SetActive(false);
            NextDEF.SetActive(false);

        }

        avatars = new Sprite[5];
        pnames = new string[5];
        pdefeats = new bool[5];
        // Example: with only MONKEY and TIGER unlocked, slot 0 is monkey, slot 1 is tiger and
        // enabled_pups ends at 2.
        if (!IsEnemy) {
            if (StoreController.Data.PlayerSett.RAM) {
                avatars[enabled_pups] = Resources.Load("Graph/Avatars/ram", typeof(Sprite)) as Sprite;
                pnames[enabled_pups] = "ram";
                enabled_pups++;

            }
            if (StoreController.Data.PlayerSett.MONKEY) {
                avatars[enabled_pups] = Resources.Load("Graph/Avatars/monkey", typeof(Sprite)) as Sprite;
                pnames[enabled_pups] = "monkey";
                enabled_pups++;
            }
            if (StoreController.Data.PlayerSett.WOLF) {
                avatars[enabled_pups] = Resources.Load("Graph/Avatars/wolf", typeof(Sprite)) as Sprite;
                pnames[enabled_pups] = "wolf";
                enabled_pups++;
            }
            if (StoreController.Data.PlayerSett.BEAR) {
                avatars[enabled_pups] = Resources.Load("Graph/Avatars/bear", typeof(Sprite)) as Sprite;
                pnames[enabled_pups] = "bear";
                enabled_pups++;
            }
            if (StoreController.Data.PlayerSett.TIGER) {
                avatars[enabled_pups] = Resources.Load("Graph/Avatars/tiger", typeof(Sprite)) as Sprite;
                pnames[enabled_pups] = "tiger";
                enabled_pups++;
            }

        } else {

            enabled_pups = 2;
            avatars[0] = Resources.Load("Graph/Avatars/wolf", typeof(Sprite)) as Sprite;
            pnames[0] = "wolf";
            pdefeats[0] = false;
            avatars[1] = Resources.Load("Graph/Avatars/tiger", typeof(Sprite)) as Sprite;
            pnames[1] = "tiger";
            pdefeats[1] = false;

        }

        pcolors = new Color32[5];
        pcolors[0] = new Color32(255,255,255,255);
        pcolors[1] = new Color32(255, 255, 255,255);
        pcolors[2] = new Color32(255, 255, 255,255);
        pcolors[3] = new Color32(255,255,255,255);
        pcolors[4] = new Color32(255, 255, 255,255);
		loadSelection ();

		// Assumes the first three Image components found under this object, itself included, are
		// the previous, current and next cells, in that order.
		cells = this.GetComponentsInChildren<Image> ();
		setCellsImages (selected_num);
	}
    
	/// <summary>
	/// Draws _indx in the middle cell with its neighbours on either side; a neighbour past either
	/// end gets no sprite and a fully transparent color. In Mode 0 the cells take their pcolors
	/// tint and the enemy defeat markers follow pdefeats; in other modes the cells are drawn opaque
	/// and the markers stay hidden.
	/// </summary>
	void setCellsImages(int _indx){

		if (_indx > 0) {
			cells [0].sprite = avatars [_indx-1];
            if (StoreController.Data.GameParam.Mode==0) {
                cells[0].color = pcolors[_indx - 1];      
                if (IsEnemy) {
                    PrevDEF.SetActive(pdefeats[_indx-1]);
                }
            } else { 
                cells[0].color = new Color(255, 255, 255, 255);
                if (IsEnemy) {
                    PrevDEF.SetActive(false);
                }
            }      
		}else{
			cells [0].sprite = null;
			cells [0].color = new Color(255,255,255,0);
            if (IsEnemy) {
                PrevDEF.SetActive(false);
            }
		}
			
		cells [1].sprite = avatars [_indx];
        if (StoreController.Data.GameParam.Mode == 0) {
            cells[1].color = pcolors[_indx];
            if (IsEnemy) {
                DEF.SetActive(pdefeats[_indx]);
            }
        } else {
            cells[1].color = new Color(255, 255, 255, 255);
            if (IsEnemy) {
                DEF.SetActive(false);
            }
        }
			
		// Example: with enabled_pups 2 and _indx 1, the right cell is blanked while the left cell
		// shows slot 0.
		if (_indx < enabled_pups-1) {
			cells [2].sprite = avatars [_indx + 1];
            if (StoreController.Data.GameParam.Mode == 0) {
                cells[2].color = pcolors[_indx + 1];
                if (IsEnemy) {
                    NextDEF.SetActive(pdefeats[_indx + 1]);
                }
            } else {
                cells[2].color = new Color(255, 255, 255, 255);
                if (IsEnemy) {
                    NextDEF.SetActive(false);
                }
            }
        } else {
			cells [2].sprite = null;
			cells [2].color = new Color(255,255,255,0);
            if (IsEnemy) {
                NextDEF.SetActive(false);
            }           
        }

	}

	void loadSelection(){
        if (IsEnemy) {
		    selected_num = StoreController.Data.PlayerSett.EnemyIndexSelected;
		    selected_name = StoreController.Data.PlayerSett.EnemySelected;
        } else {
            selected_num = StoreController.Data.PlayerSett.PlayerIndexSelected;
            selected_name = StoreController.Data.PlayerSett.PlayerSelected; 
        }

		// Falls back to slot 0 when the saved index is out of range for the current roster or no
		// name was saved, for example a saved index 3 with only two fighters enabled.
		if (selected_num < 0 || selected_num > enabled_pups-1 || selected_name == string.Empty) { 
			selected_num = 0;
			selected_name = pnames[0];
		}
	}

	void saveSelection(){
        if (IsEnemy) {
		    StoreController.Data.PlayerSett.EnemyIndexSelected = selected_num;
		    StoreController.Data.PlayerSett.EnemySelected = selected_name; 
        } else {
            StoreController.Data.PlayerSett.PlayerIndexSelected = selected_num;
            StoreController.Data.PlayerSett.PlayerSelected = selected_name; 
        }
	}

	public void PrevClick(){
		// Stops at the first slot rather than wrapping; the name and the saved choice are
		// refreshed even when the index did not move.
		if (selected_num > 0) {selected_num -= 1;};
		selected_name = pnames [selected_num];
		setCellsImages (selected_num);
		saveSelection ();
	}

	public void NextClick(){
		if (selected_num < enabled_pups-1) {selected_num += 1;};
		selected_name = pnames [selected_num];
		setCellsImages (selected_num);
		saveSelection ();
	}
}
