using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Script manages the snapping and moving mechanism of the camera 
/// </summary>
public class cQuestScroller : MonoBehaviour 
{
    public enum QuestCameraSnapTabs{none=-1, firstWorld, secondWorld, thirdWorld, forthWorld, fifthWorld, sixthWorld, seventhWorld}; //maximum locations of camera in the quest cards

   
    static cQuestScroller instance;

    public UICamera dragComp; // UIcamera component for the movement of the camera
    public GameObject[] tabTitles; // the list of titles in the stage select quest card screen
    public QuestCameraSnapTabs currentSnap; // the current snapping location of the camera
    private bool isDragEnd;
    private int worldIndex;
    bool isMoving = false;

    Vector2 delta = Vector2.zero;
    public static cQuestScroller Instance
    {
        get { return instance; }
        set { instance = value; }
    }

   
    float deltaLimit = 2.0f;
    // Use this for initialization
    void Awake()
    {

        instance = this;
    }


    void Start()
    {
        int currentQuest = cMasterPrefs.Instance.CurrentQuestCard;
        if (currentQuest > cQuestData.MAX_QUEST)
        {
            // Past the last quest, the camera snaps to the last tab, index 6.
            currentQuest = 6;
        }
        else
        {
            bool isLastCardOfTab = false;
            // Cards 10, 20, … belong to the previous tab: 20 gives 2 − 1 = 1, while 21 gives 2 and
            // 9 gives 0.
            if (currentQuest % 10 == 0)
            {
                isLastCardOfTab = true;
            }

            currentQuest = currentQuest / 10;


            if (isLastCardOfTab)
            {
                currentQuest--;
            }
        }

        // Quest 0 gives −1, so the camera stays where it is.
        if (currentQuest >= 0 && currentQuest <= 6)
        {
            currentSnap = (QuestCameraSnapTabs)currentQuest;
            SnapCameraToTab();
        }
    }

   /// <summary>
   /// Function to Snap the camera to tab as the location to snap
   /// </summary>
    public void SnapCameraToTab()
    {
        if (tabTitles == null || dragComp == null)
        {
            return;
        }


        int index = (int)currentSnap;
        // Also guards against tabTitles holding fewer entries than the enum has tabs.
        if (index < 0 || index >= tabTitles.Length)
        {
            return;
        }

        Vector3 localCam = dragComp.gameObject.transform.position;

        float middleTabFactor = 0.03f;
        float camNewY = tabTitles[index].transform.position.y + middleTabFactor;
        Vector3 camPos = new Vector3(localCam.x, camNewY, localCam.z);
        
        // With ignoreTimeScale set, the spring keeps moving even when the time scale is zero.
        SpringPosition sPos = SpringPosition.Begin(dragComp.gameObject, camPos, 10.0f);
        sPos.ignoreTimeScale = true;
        sPos.worldSpace = true;
        
        // Reset to none, so a later call such as from SelectNearestPage does nothing until
        // currentSnap is set again.
        currentSnap = QuestCameraSnapTabs.none;
        
    }

    public void cancelMovement()
    {
    }

    public System.Collections.IEnumerator SelectNearestPage()
    {
        yield return new WaitForSeconds(1.0f);

        SnapCameraToTab();
        
    }


}
