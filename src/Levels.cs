/*
 * Drives scene-to-scene progress through one integer stored in PlayerPrefs under "SaveGame".
 * NextLevel fades the screen, maps the stored value to a scene name, stores the next value and
 * loads that scene. ContinueLevel does the same fade but reloads the scene for the current value
 * without advancing it. When the new scene starts, Start launches SetUpLevel, which reads the same
 * key and rebuilds that stage's puzzle state by finding scene objects by name.
 * loadRoomConditionsOne holds the chest-and-collectibles setup shared by several stages, so the
 * stored value both records progress and selects the setup branch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Levels : MonoBehaviour
{
/// <summary>
/// Snapshot of the saved stage taken in Start; every method below reads PlayerPrefs directly
/// instead of this field, so it does not follow later writes.
/// </summary>
public int currLevel;
	
public void Start ()
{	
	// PlayerPrefs.GetInt returns 0 when the key has never been written, so a fresh save reads 0
	// here.
	currLevel= PlayerPrefs.GetInt("SaveGame");
    print(Application.loadedLevelName);
	print(currLevel);
	
	// Level Launch Setup
	StartCoroutine(SetUpLevel());
	
	

	
	
}

/// <summary>
/// Overwrites the saved stage with any value and applies no range check; the next NextLevel or
/// ContinueLevel call branches on whatever is stored here.
/// </summary>
public void SaveLevel (int pref) 
{
	PlayerPrefs.SetInt ("SaveGame",pref);
}

/// <summary>
/// Coroutine, so it must be started with StartCoroutine. After the fade and a one-second wait, each
/// branch picks the next scene and stores the value that scene's SetUpLevel and any later
/// ContinueLevel will read. Example: stored 3 loads "house (child)" and stores 8, so the boy intro
/// runs there, and a later call from 8 loads "scene 2" and stores 10.
/// </summary>
public IEnumerator NextLevel() {
	
	string level = null;
	
	// Call House Fade fade in
    GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();

	// Wait for house fade fader to finish fading in
    yield return new WaitForSeconds (1);
	
		// Out-of-range values, including the 0 of a fresh save, restart at stage 1 in "scene 2",
		// where SetUpLevel launches the opening sequence.
		if(PlayerPrefs.GetInt("SaveGame") < 1 || PlayerPrefs.GetInt("SaveGame") > 12) 
			{		
			level = "scene 2";
			PlayerPrefs.SetInt ("SaveGame",1);		
			}
		else if (PlayerPrefs.GetInt("SaveGame") == 1)
			{
			level ="house (intro)";
			print("from level 1 to 2");
			PlayerPrefs.SetInt ("SaveGame",2);
			
			}
		else if (PlayerPrefs.GetInt("SaveGame") == 2)
			{
			level = "scene 2";
			print("from fb0 to room with pulled chest");
			PlayerPrefs.SetInt ("SaveGame",3);
			}	
		else if (PlayerPrefs.GetInt("SaveGame") == 3)
			{
			level = "house (child)"; 
			print("from level 3 to 4");			
			// Stage 3 jumps straight to 8, so from 3 this method follows the 8-then-10 path; it
			// never stores 5 or 6 itself, so those branches need the value to have been written
			// elsewhere, such as through SaveLevel.
			PlayerPrefs.SetInt ("SaveGame",8);			
			}
		else if (PlayerPrefs.GetInt("SaveGame") == 4)
		{print("shouldnt be on this num");}
		
		else if(PlayerPrefs.GetInt("SaveGame") == 5)
			{
			level="house (child)";
			print("ONE FB1 BRANCH");			
			PlayerPrefs.SetInt("SaveGame",7);		
			}
		
		else if (PlayerPrefs.GetInt("SaveGame")== 6)
			{
			level = "house (child)";
			print("ANOTHER FB1 BRANCH");
			PlayerPrefs.SetInt("SaveGame",8);
			}
		
		else if (PlayerPrefs.GetInt("SaveGame") == 7)
		   {
			level ="scene 2";
			print("room in search for two papaers branch ONE");
			PlayerPrefs.SetInt("SaveGame",9);
			 }
		else if (PlayerPrefs.GetInt("SaveGame")== 8)
   		   	{
			level = "scene 2";			
			print("room in search for two papaers branch TWO");	
			PlayerPrefs.SetInt("SaveGame",10);
			}
		else if (PlayerPrefs.GetInt("SaveGame")== 9 || PlayerPrefs.GetInt("SaveGame")== 10)
			{
			// Both paper-search stages converge on the girl house at stage 11.
			level=  "house (girl)";			
			print("FB2");	
			PlayerPrefs.SetInt("SaveGame",11);
			
			}
		else if (PlayerPrefs.GetInt("SaveGame")== 11)
			{
			level= "scene 2";
			print("final room");
			PlayerPrefs.SetInt("SaveGame",12);
			
			}
		else
		print ("invalid level number saved!");
		
	Application.LoadLevel(level);
}

/// <summary>
/// The new scene opens in its default state, so this coroutine replays the solved steps of the
/// stage named by the saved value. It starts the blend-in first, and in the build-index-0 scene it
/// does nothing more. Objects are located with GameObject.Find by exact name, so renaming one in a
/// scene breaks the matching branch. Stage 2 has no branch and gets only the blend-in.
/// </summary>
public IEnumerator SetUpLevel()
{	
	
	GameObject.Find("Fader").GetComponent<OpeningSequence>().blendIn();
	
	if(Application.loadedLevel>0)
	{
		
		// Set up level 1 
		if (PlayerPrefs.GetInt("SaveGame")== 0)
			{
			// A fresh save ends the coroutine here with no setup.
			if(PlayerPrefs.GetInt("SaveGame") <1)
			yield break;
			}
		
		else if(PlayerPrefs.GetInt("SaveGame")==1)
			{
			// Stage 1 is the first visit to "scene 2". The opening coroutine is started on the
			// OpeningSequence component itself, so it belongs to that component rather than to
			// this one.
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Inventory";	
			GameObject.Find("Fader").GetComponent<OpeningSequence>(). StartCoroutine(GameObject.Find("Fader").GetComponent<OpeningSequence>().launch());
			}
		
		
		// Set up level 3
		else if(PlayerPrefs.GetInt("SaveGame") == 3)
		{
			// Stage 3 replays the already-solved chest puzzle. The player is placed at CentrePos
			// and the Puzzles flags are set as if the key had already been used.
			GameObject.Find("First Person Controller").transform.position = GameObject.Find ("CentrePos").transform.position;
			GameObject.Find("First Person Controller").transform.rotation = GameObject.Find ("CentrePos").transform.rotation;
				
			GameObject.Find("Caption").GetComponent<Puzzles>().chestPulled = true;
			GameObject chestLid = GameObject.Find("chest");
			chestLid.animation.Play("chestPullOut");		
			
			// Tags are compared by exact string, and Unity rejects assigning a tag that is not
			// defined in the project.
			GameObject.Find("chestCase").tag = "Puzzle";
			Destroy(GameObject.Find("smallKey"));
				
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true; 
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
				
			// switch to a collectible
			GameObject.Find("Photo (Girl)").tag = "Collectible";
			
			// Call Fade In for boy photo
			GameObject.Find("Fader").GetComponent<FadeTexture>().activateBoyPhoto();
			
			// Wait
			yield return new WaitForSeconds (1);
			
			// Open Chest
			GameObject.Find("Caption").GetComponent<Puzzles>().chestOpened = true;
			GameObject chestBox = GameObject.Find("chest");
			chestBox.animation.Play("chestOpen");		
				
			
			// With the earlier wait, the ruler becomes collectible two seconds after this branch
			// starts.
			yield return new WaitForSeconds (1);
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
			
				
			GameObject.Find("ruler").tag = "Collectible";
			}
				
		
		else if(PlayerPrefs.GetInt("SaveGame") == 7 || PlayerPrefs.GetInt("SaveGame") == 8)
			{		
				// Stages 7 and 8 both take place in "house (child)" and share the boy intro, which
				// runs as a coroutine on HousePuzzles.
				GameObject.Find("House").GetComponent<HousePuzzles>().StartCoroutine(GameObject.Find("House").GetComponent<HousePuzzles>().introAnimBoy());			
			}
		
		
		// For Search the Room papers 1
		else if (PlayerPrefs.GetInt("SaveGame")== 9)
		{ 
			
			print("search for paper part");			
			GameObject.Find("First Person Controller").transform.position = GameObject.Find ("CentrePos").transform.position;
			GameObject.Find("First Person Controller").transform.rotation = GameObject.Find ("CentrePos").transform.rotation;
			// StartCoroutine runs loadRoomConditionsOne synchronously up to its first yield, so
			// its flags and tags are set before the next line. Its chest-open step follows one
			// second later while this coroutine waits two, so photoReplace runs after that step.
			StartCoroutine(loadRoomConditionsOne());			
			yield return new WaitForSeconds(2);		
			GameObject.Find("Caption").GetComponent<Puzzles>().photoReplace();

			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true; 
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
		
			GameObject.Find("glue").tag = "Collectible";
		}
		
		// For Search the Room papers 2
		else if (PlayerPrefs.GetInt("SaveGame")== 10)
		{ 
			
			GameObject.Find("First Person Controller").transform.position = GameObject.Find ("CentrePos").transform.position;
			GameObject.Find("First Person Controller").transform.rotation = GameObject.Find ("CentrePos").transform.rotation;		
			
			StartCoroutine(loadRoomConditionsOne());
			
			// Stage 10 also reproduces the solved jewel case: the box is moved to its marker, the
			// jewel is rescaled and reparented, and the cover is opened.
			GameObject.Find("jewel box").transform.position = GameObject.Find ("JewelCasePosition").transform.position;	
			// Each axis is multiplied by -0.4 in turn, so a scale of (1, 1, 1) becomes (-0.4,
			// -0.4, -0.4). Each pass reads the vector already changed by the pass before, and
			// running the block twice would give (0.16, 0.16, 0.16).
			float tempX = GameObject.Find("jewel").transform.localScale.x*-0.4f;
			Vector3 jewelSca = GameObject.Find("jewel").transform.localScale;
			jewelSca.x = tempX;
			GameObject.Find("jewel").transform.localScale = jewelSca;	
			
			float tempY = GameObject.Find("jewel").transform.localScale.y*-0.4f;
			Vector3 jewelSca1 = GameObject.Find("jewel").transform.localScale;
			jewelSca1.y = tempY;
			GameObject.Find("jewel").transform.localScale = jewelSca1;	
			
			float tempZ = GameObject.Find("jewel").transform.localScale.z*-0.4f;
			Vector3 jewelSca2 = GameObject.Find("jewel").transform.localScale;
			jewelSca2.z = tempZ;
			GameObject.Find("jewel").transform.localScale = jewelSca2;	
				
			GameObject.Find("jewel").transform.position = GameObject.Find ("JewelPosition").transform.position;	
			GameObject.Find("jewel").transform.rotation = GameObject.Find ("JewelPosition").transform.rotation;	
			// The jewel is parented to caseCover after it is positioned, so it moves with the
			// cover while openCaseCover plays.
			GameObject.Find("jewel").transform.parent = GameObject.Find("caseCover").transform;
			
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;			
			GameObject jewelBox = GameObject.Find("jewel box");
			jewelBox.animation.Play("openCaseCover");			
			
			yield return new WaitForSeconds(2);		
			
			GameObject.Find("Caption").GetComponent<Puzzles>().photoReplace();
			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true; 
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;
		
			
			GameObject.Find("Caption").GetComponent<Puzzles>().casePulled = true;
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;
			GameObject.Find("glue").tag = "Collectible";
		}
		
		// Set up house (girl)
		else if (PlayerPrefs.GetInt("SaveGame")== 11)
		{
			GameObject.Find("House").GetComponent<HousePuzzles>().StartCoroutine(GameObject.Find("House").GetComponent<HousePuzzles>().introAnimGirl());

			// Color is a value type, so the alpha is set on a copy that is then assigned back; the
			// compiler rejects assigning .color.a directly.
			Color color = GameObject.Find("House").GetComponent<HousePuzzles>().girlTorch.color;color.a =1;GameObject.Find("House").GetComponent<HousePuzzles>().girlTorch.color = color;
			Color color2= GameObject.Find("House").GetComponent<HousePuzzles>().girlFlare.color;				color2.a =1;GameObject.Find("House").GetComponent<HousePuzzles>().girlFlare.color = color2;
		}
		
		// Set up the room to show the case opened with paper and ruler
		else if (PlayerPrefs.GetInt("SaveGame")== 12)
		{ 			
			// Stage 12 is the final room. It repeats the stage 10 room and jewel setup, then ends
			// the game by opening the letter document.
			GameObject.Find("First Person Controller").transform.position = GameObject.Find ("CentrePos").transform.position;
			GameObject.Find("First Person Controller").transform.rotation = GameObject.Find ("CentrePos").transform.rotation;		
			
			StartCoroutine(loadRoomConditionsOne());
			
			
			GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();
			
			GameObject.Find("jewel box").transform.position = GameObject.Find ("JewelCasePosition").transform.position;	
			// Same per-axis -0.4 scaling as stage 10.
			float tempX = GameObject.Find("jewel").transform.localScale.x*-0.4f;
			Vector3 jewelSca = GameObject.Find("jewel").transform.localScale;
			jewelSca.x = tempX;
			GameObject.Find("jewel").transform.localScale = jewelSca;	
			
			float tempY = GameObject.Find("jewel").transform.localScale.y*-0.4f;
			Vector3 jewelSca1 = GameObject.Find("jewel").transform.localScale;
			jewelSca1.y = tempY;
			GameObject.Find("jewel").transform.localScale = jewelSca1;	
			
			float tempZ = GameObject.Find("jewel").transform.localScale.z*-0.4f;
			Vector3 jewelSca2 = GameObject.Find("jewel").transform.localScale;
			jewelSca2.z = tempZ;
			GameObject.Find("jewel").transform.localScale = jewelSca2;	
			
			
			GameObject.Find("jewel").transform.position = GameObject.Find ("JewelPosition").transform.position;	
			GameObject.Find("jewel").transform.rotation = GameObject.Find ("JewelPosition").transform.rotation;
			GameObject.Find("jewel").transform.parent = GameObject.Find("caseCover").transform;
			
			GameObject.Find("Caption").GetComponent<Puzzles>().caseOpened = true;
			GameObject jewelBox = GameObject.Find("jewel box");
			jewelBox.animation.Play("openCaseCover");

			
			GameObject.Find("Caption").GetComponent<Puzzles>().placePaper();
			yield return new WaitForSeconds(1);
			
			// Destroy collectibles
				Destroy(GameObject.Find("ruler"));
				// Unity destroys objects at the end of the current frame, not at the call, so
				// these are gone before the next wait ends.
				Destroy(GameObject.Find("glue"));
				Destroy(GameObject.Find("Photo (Girl)"));
				Destroy(GameObject.Find("paperTwo"));
				Destroy(GameObject.Find("paperOne"));
			
			GameObject.Find("Caption").GetComponent<Puzzles>().gameOver = true;
			
			// Activate Boy's Letter
			GameObject.Find("Fader").GetComponent<FadeTexture>().activateLetter();
			
			// The fade texture and the caption document are both set from the name "paperTwo", so
			// the two calls must name the same document.
			GameObject.Find("Fader").GetComponent<FadeTexture>().setPicture("paperTwo");
			GameObject.Find("Fader").GetComponent<FadeTexture>().fadeIn();
			GameObject.Find("Caption").GetComponent<Captions>().StartCoroutine(GameObject.Find("Caption").GetComponent<Captions>().setDocument("paperTwo"));
			GameObject.Find("Caption").GetComponent<GUIText>().enabled = false;
			
			// The player controller enters Document mode with ray length 1 and the mouse disabled,
			// matching the document just opened.
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().gameMode = "Document";			
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().rayLenght = 1;
			GameObject.Find("First Person Controller").GetComponent<PlayerCollisions>().mouseDisable();
			
			
			
			// Show boy's photo and reveal next puzzle
			GameObject.Find("Caption").GetComponent<Puzzles>().photoReplace();
			yield return new WaitForSeconds(1);
			
			// destroy Paper
			Destroy(GameObject.Find("paperOne"));

			GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true; 
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
			GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true;            						
			
			// Give music a chance to fade out in beginning before thump
			
			yield return new WaitForSeconds(4);
			
			// thump fires about six seconds after the branch starts: one second after placePaper,
			// one after photoReplace, then four more.
			GameObject.Find("Caption").GetComponent<Puzzles>().thump();
		}
	}
}

// Houses unique partial loading conditions for child house puzzles and search the room for one paper.
public IEnumerator loadRoomConditionsOne()
{
	// Used by stages 9, 10 and 12. It repeats the stage 3 chest setup, then also calls
	// paperTagChange and makes paperTwo collectible. Callers start it with StartCoroutine and do
	// not wait on it, so everything after its one-second yield runs alongside the caller's own
	// steps.
	GameObject.Find("Caption").GetComponent<Puzzles>().chestPulled = true;
	GameObject chestLid = GameObject.Find("chest");
	chestLid.animation.Play("chestPullOut");		
	
	GameObject.Find("chestCase").tag = "Puzzle";
	Destroy(GameObject.Find("smallKey"));
		
	GameObject.Find("Caption").GetComponent<Puzzles>().keyInserted = true;
	GameObject.Find("Caption").GetComponent<Puzzles>().flashOneComplete = true; 
	GameObject.Find("Caption").GetComponent<Puzzles>().flashOneActivate = false;
		
	// switch to a collectible
	GameObject.Find("Photo (Girl)").tag = "Collectible";

	// Call Fade In for boy photo
	GameObject.Find("Fader").GetComponent<FadeTexture>().activateBoyPhoto();
	
	// Wait
	yield return new WaitForSeconds (1);
	
	// Open Chest
	GameObject.Find("Caption").GetComponent<Puzzles>().chestOpened = true;
	GameObject chestBox = GameObject.Find("chest");
	chestBox.animation.Play("chestOpen");		
		
	GameObject.Find("Caption").GetComponent<Puzzles>().paperTagChange();
        


	GameObject.Find("ruler").tag = "Collectible";
	GameObject.Find("paperTwo").tag = "Collectible";
	// Only paperTwo is moved to layer 9 here; the ruler keeps its current layer.
	GameObject.Find("paperTwo").layer = 9;
	
	print("done collectible");
}


/// <summary>
/// Reloads the scene for the stage already stored, after the same fade and one-second wait as
/// NextLevel. Each branch writes back the value it just read, so stored 8 reloads "house (child)"
/// and stays 8, and SetUpLevel repeats that stage's setup. Values 5 and 6 have no branch here.
/// </summary>
public IEnumerator ContinueLevel(){
	
	string level = null;
		
	// Call house fader fade in
	GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
	
	// Yield for fader
	yield return new WaitForSeconds (1);
	
	 // A fresh save (0) becomes 1. The next test is a separate if rather than an else-if, so the 1
	 // branch then runs too and picks the same "scene 2".
	 if(PlayerPrefs.GetInt("SaveGame")==0){
			level = "scene 2";	
			PlayerPrefs.SetInt ("SaveGame",1);
		}
	
	if(PlayerPrefs.GetInt("SaveGame")==1){
			level = "scene 2";	
			PlayerPrefs.SetInt ("SaveGame",1);
			}
		else if (PlayerPrefs.GetInt("SaveGame")==2){
			level ="house (intro)";
				print("from level 1 to 2");
					PlayerPrefs.SetInt ("SaveGame",2);
					
			}
		else if (PlayerPrefs.GetInt("SaveGame")==3){
			level = "scene 2";
				print("from fb0 to room with pulled chest");
					PlayerPrefs.SetInt ("SaveGame",3);
				}	
		else if (PlayerPrefs.GetInt("SaveGame")==8){
			level = "house (child)"; 
				print("from level 3 to 4");
					PlayerPrefs.SetInt ("SaveGame",8);
			
			}
		else if (PlayerPrefs.GetInt("SaveGame")==4){
			print("shouldnt be on this num");}
		
		else if(PlayerPrefs.GetInt("SaveGame")==7){
			level="house (child)";
			print("ONE FB1 BRANCH");
			PlayerPrefs.SetInt("SaveGame",7);		
				}
		
		else if (PlayerPrefs.GetInt("SaveGame")==9){
			level ="scene 2";
			print("room in search for two papaers branch ONE");
			PlayerPrefs.SetInt("SaveGame",9);
		     }
		
		else if (PlayerPrefs.GetInt("SaveGame")==10){
			level = "scene 2";			
			print("room in search for two papaers branch TWO");	
			PlayerPrefs.SetInt("SaveGame",10);
			}
		
		else if (PlayerPrefs.GetInt("SaveGame")==11){
			level=  "house (girl)";			
			print("FB2");	
			PlayerPrefs.SetInt("SaveGame",11);				
			}
		
		else if (PlayerPrefs.GetInt("SaveGame")==12){
			level= "scene 2";
			print("final room");
			PlayerPrefs.SetInt("SaveGame",12);			
			}
		else
			print ("invalid level number saved!");

	
	Application.LoadLevel(level);
	
	
}
}
