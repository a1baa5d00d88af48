using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class ThirdPersonCollisions : MonoBehaviour
{
    public Camera mainCam;
    public string gameMode;
    public string inUse;
    public String mouseMode;
    public Texture cursorStandard;
    public Texture cursorPickup;
    public Texture cursorImage;
    public int rayLenght;
    public float timer;
    public float startTime;
    public bool showHelp;
    public GUIStyle hintStyle;
    public AudioClip fireClip;
    public AudioClip pickUp;    

    //Activate camera as soon as you hit the trigger area
    //Stay in the area so the camera stays active until you hit another trigger area
    public IEnumerator OnTriggerEnter (Collider myTrigger) {

        if(myTrigger.gameObject.tag == "Camera") {
            Transform cam;
            cam = myTrigger.gameObject.transform;

            // The camera moves only when the zone has a CamAngle child; otherwise it keeps its
            // previous view.
            if(cam.transform.Find("CamAngle")){
                mainCam.transform.position = cam.transform.Find("CamAngle").transform.position;
                mainCam.transform.rotation = cam.transform.Find("CamAngle").transform.rotation;
            }
        }

        //Do end animation if it's the last trigger in the level
        if(myTrigger.gameObject.name == "CameraSpot9") {
            GameObject.Find("House").GetComponent<HousePuzzles>().childEndAnimation();
            GameObject.Find("House").GetComponent<HousePuzzles>().repositionChild();    
            // Unity runs OnTriggerEnter as a coroutine because it returns IEnumerator, so these
            // waits space out the end scene without blocking the frame.
            yield return new WaitForSeconds(1);
            GameObject.Find("House").GetComponent<HousePuzzles>().insertMan();
            yield return new WaitForSeconds(9.5f);
            // The reappear flag has to be set before fadeIn is called. The action path sets it to
            // true, and this end scene clears it first.
            GameObject.Find("Fader").GetComponent<HouseFade>().activateReappear = false;
            GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
            // NextLevel is started on the Levels component, so its coroutine runs on that object
            // and not on this one.
            GameObject.Find("Transitioner").GetComponent<Levels>().StartCoroutine( GameObject.Find("Transitioner").GetComponent<Levels>().NextLevel() );
        }

        if(myTrigger.gameObject.name == "CameraSpot15") {
            GameObject.Find("House").GetComponent<HousePuzzles>().girlEndAnimation();
            yield return new WaitForSeconds(6);
            GameObject.Find("Fader").GetComponent<HouseFade>().activateReappear = false;
            GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
            GameObject.Find("Transitioner").GetComponent<Levels>().StartCoroutine( GameObject.Find("Transitioner").GetComponent<Levels>().NextLevel() );
        }

        //Stop flickering in the ballroom
        if(myTrigger.gameObject.name == "CameraSpot26" || myTrigger.gameObject.name == "CameraSpot33") {
            GameObject.Find("Lamp").GetComponent<Flickering>().enabled = false;
        }
        if(myTrigger.gameObject.name == "CameraSpot40") {
            GameObject.Find("Lamp").GetComponent<Flickering>().enabled = true;
        }

        //Start the fireplace sound in the fireplace scene
        if(myTrigger.gameObject.name == "CameraSpot90") {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().clip = fireClip;
            GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
            print ("playing fire");
        }
    }

    /// <summary>
    /// While the player stays inside the zone, this keeps reapplying the zone's camera angle on
    /// every physics step.
    /// </summary>
    public void OnTriggerStay(Collider myTrigger) {

        if(myTrigger.gameObject.tag == "Camera") {
            Transform cam;
            cam = myTrigger.gameObject.transform;

            if(cam.transform.Find("CamAngle")){
                mainCam.transform.position = cam.transform.Find("CamAngle").transform.position;
                mainCam.transform.rotation = cam.transform.Find("CamAngle").transform.rotation;
            }
        }
    }


    //Start is called before the first frame update
    public void Start () {
        GameObject.Find("Caption").GetComponent<GUIText>().enabled = false;
        mouseMode = "standard";

        // The system cursor is hidden because OnGUI draws its own cursor texture at the mouse
        // position.
        Screen.showCursor = false;
        gameMode = "Main";
        inUse = "null";
        showHelp = false;
        rayLenght = 30;
    }

    //Update is called once per frame
    public void Update ()   {
 
        RaycastHit hit;
        Ray ray;
 
        ray = mainCam.ScreenPointToRay(Input.mousePosition);
 
        //Do stuff when you're aiming at different objects
        if (Physics.Raycast(ray, out hit, rayLenght))   {

            //Change cursor when ou can interact with an item
            if(hit.collider.gameObject.tag == "Collectible" || hit.collider.gameObject.tag == "Action" || hit.collider.gameObject.tag == "Door") {
                // mouseMode is only reset by a Floor hit or a miss, so pointing at a Static item
                // keeps whatever cursor was shown before.
                mouseMode = "pick-up";
            }

            //Clicking static items to get the description
            if(hit.collider.gameObject.tag == "Static") {
                 if(Input.GetButtonUp("Fire1")) {
                    GameObject.Find("Caption").GetComponent<GUIText>().text = ""; //needs to be cleared first :)
                    GameObject.Find("Caption").GetComponent<HouseCaptions>().setMessage(hit.collider.gameObject.transform.name);
                    GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
                }
            }

            //Clickable puzzle items give öpuzzle hints when clicked
            if(hit.collider.gameObject.tag == "Action") {
                 if(Input.GetButtonUp("Fire1")) {
                    GameObject.Find("Caption").GetComponent<GUIText>().text = ""; //needs to be cleared first :)
                    GameObject.Find("Caption").GetComponent<HouseCaptions>().setMessage(hit.collider.gameObject.transform.name);
                    GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
                }
                if(Input.GetButtonUp("Fire2")) {
                    GameObject.Find("Fader").GetComponent<HouseFade>().activateReappear = true;
                    // The action name is handed to the fader before fadeIn so that the fade can
                    // act on it.
                    GameObject.Find("Fader").GetComponent<HouseFade>().setAction(hit.collider.gameObject.name);
                    GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
                }
            }

            //Collectibles when clicked show also descriptions, but right click collects the item
            if(hit.collider.gameObject.tag == "Collectible") {
                if(Input.GetButtonUp("Fire1")) {
                    GameObject.Find("Caption").GetComponent<HouseCaptions>().setMessage(hit.collider.gameObject.transform.name);
                    GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
                }
                if(Input.GetButtonUp("Fire2")) {

                    GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(pickUp);

                    // The name is stored before Destroy so the held item is still known after the
                    // object is gone.
                    GameObject.Find("InUseIcon").GetComponent<HouseInUseIcon>().itemInUse = hit.collider.gameObject.name;
                    Destroy(hit.collider.gameObject); //destroy the item
                }
            }

            //Doors which can be unlocked with correct items clicked
            //First checks that you have the correct item in use then unlocks the door 
            //If you have another item checks if it's one that already has been used
            if(hit.collider.gameObject.tag == "Door") {
                if(Input.GetButtonUp("Fire1")) {
                    GameObject.Find("Caption").GetComponent<GUIText>().text = ""; //needs to be cleared first :)
                    GameObject.Find("Caption").GetComponent<HouseCaptions>().setMessage(hit.collider.gameObject.transform.name);
                    GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
                }
                if(Input.GetButtonUp("Fire2")) {
                    // The string "null" marks that no item is currently in use, so the door only
                    // shows its caption.
                    if(GameObject.Find("InUseIcon").GetComponent<HouseInUseIcon>().itemInUse == "null") {
                        GameObject.Find("Caption").GetComponent<GUIText>().text = ""; //needs to be cleared first :)
                        GameObject.Find("Caption").GetComponent<HouseCaptions>().setMessage(hit.collider.gameObject.transform.name);
                        GameObject.Find("Caption").GetComponent<GUIText>().enabled = true;
                    } else {
                        // unlockDoors runs as a coroutine on HousePuzzles, so it continues
                        // independently of this component.
                        GameObject.Find("House").GetComponent<HousePuzzles>().StartCoroutine(GameObject.Find("House").GetComponent<HousePuzzles>().unlockDoors(hit.collider.gameObject.name));    
                    }
                }
            }


            //When pointing at other objects
            if(hit.collider.gameObject.tag == "Floor") {
                mouseMode = "standard";
            }

        }  else {   
            // The caption is hidden only when the ray hits nothing at all; pointing at another
            // object leaves it on screen.
            GameObject.Find("Caption").GetComponent<GUIText>().enabled = false;

            mouseMode = "standard";
        }

        if ((Input.GetButtonDown("Horizontal") || Input.GetButtonDown("Vertical")) && !GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().Play();
        } 
        if (Input.GetButtonUp("Horizontal") || Input.GetButtonUp("Vertical"))
        {
            GetComponent<AudioSource>().Stop();
        }
        
        //Game hint
        if(Input.GetButtonUp("Esc")) {
            // GetButtonUp is true only on the frame the key is released, so holding Escape opens
            // the panel just once.
            showHelp = true;
        }
    }

    //Manages cursor icon changes
    public void OnGUI()
        {
            //Select an image to use for mouse cursor
            if(mouseMode == "pick-up") {
                cursorImage = cursorPickup;
            } else {
                cursorImage = cursorStandard;
            }

            Vector3 mousePos = Input.mousePosition;
            // GUI coordinates grow downward while mouse coordinates grow upward, so y is flipped;
            // with a screen height of 600 and a mouse y of 100, the cursor is drawn at y 500.
            Rect pos = new Rect(mousePos.x, Screen.height -mousePos.y, cursorImage.width, cursorImage.height);

            //Game hint displayed when escape is hit
            if(showHelp) {

                // The hint area is sized from the screen; on an 800x600 screen it starts at (100,
                // 120) and measures 520x390.
                Rect hintButton = new Rect(Screen.width * 0.125f, Screen.height * 0.2f, Screen.width * 0.65f, Screen.height * 0.65f);

                GUILayout.BeginArea(hintButton);

                // This is integer division, so a 600-pixel screen gives a font size of 13.
                hintStyle.fontSize = Screen.height / 45;
                hintStyle.padding.left = Screen.width / 12;
                GUI.Box (new Rect(0, 0, hintButton.width, hintButton.height), GameObject.Find("House").GetComponent<HousePuzzles>().getHint(), hintStyle);
                
                if (GUI.Button(new Rect(hintButton.width * 0.2f, hintButton.height * 0.8f, hintButton.width * 0.125f, hintButton.height * 0.08f),"Done")) {
                    showHelp = false;
                }

                if (GUI.Button(new Rect(hintButton.width * 0.6f, hintButton.height * 0.8f,  hintButton.width * 0.125f, hintButton.height * 0.08f), "Quit")) {
                    // The quit coroutine fades out first and loads the scene only after the wait.
                    StartCoroutine( quit() );
                }

                GUILayout.EndArea();
            }

            //Assign mouse cursor graphics
            GUI.Label (pos, cursorImage);
        }

    public IEnumerator quit() {
        GameObject.Find("Fader").GetComponent<HouseFade>().fadeIn();
        yield return new WaitForSeconds(1);
        // Scene index 0 is the first scene in the build list.
        Application.LoadLevel(0);
    }
}
