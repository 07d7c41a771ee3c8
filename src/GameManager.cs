/*
 * Holds game-wide state as public fields on one lazily created object reached through Instance. It
 * is a plain class held in a static field, not a component, so it survives scene loads. Scripts
 * read and write its fields directly: for example, hand_col reads sceneCheckCount to pick its
 * scene branch.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// The only instance, created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    static GameManager instance;
    public Vector3 v_LastPosition = Vector3.zero;
    public Vector3 v_CurrentPosition = Vector3.zero;

    public bool b_FirstTimeGame;
    public bool b_IsFirstTime;
    public bool b_ratingDialogShown;
    public bool b_OneDirtDone;
    public bool b_TwoDirtDone;
    public bool b_ThreeDirtDone;
    public bool b_FourDirtDone;
    public bool b_FiveDirtDone;
    public bool b_SixDirtDone;
    public bool b_DirstCompleted;

    public bool b_SecondTyreDone;
    public bool b_ThirdTyreDone;
    public bool b_FirstTyreDone;
    public bool b_AllTyreDone;

    public bool b_SoapFirstPos;
    public bool b_SoapCompleted;
    public bool b_SoapUpdateStopper;

    public bool b_WaterShowerDone;
    public bool b_WaterShowerFirst;
    public bool b_WaterCompleted;

    public bool b_TowelDone;
    public bool b_TowelCompleted;

    public bool b_ShinerDone;
    public bool b_ShinerCompleted;

    public bool b_CrackFirstDone;
    public bool b_CrackSecondDone;
    public bool b_AllCrackDone;
    

    /// <summary>
    /// Selection indices start at 1, and i_TruckColorNo starts at 3, so readers see these values
    /// before any assignment.
    /// </summary>
    public int i_TruckNo = 1;
    public int i_TruckColorNo = 3;
    public int i_SelectedCar = 1;
    public int i_SelectedColor = 1;
    public int i_SelectedTyre = 1;
    public bool b_ExitDialogEnable;
    public bool b_BtnEnabled;
    public string s_DialogObjectName = string.Empty;
    public int i_SelectedSticker;
    public int i_SelectedAddon;
    public int i_SelectedLight;
    public int i_SelectedSmiley;
    public int i_SelectedBg;

    public float f_StickerX;
    public float f_StickerY;
    public float f_SmileyX;
    public float f_SmileyY;
    public float f_AddonX;
    public float f_AddonY;

    public float f_SoapDummyValue;
    public float f_ShowerDummyValue;
    public bool isCarrotEnabled;
    public GameObject HandObject;
    public int bottleSelect;
    public int selectedBottle;
    public int ringShape;
    public string ringsCheck;
    public string changedRing1;
    public string changedRing2;
    public string changedRing3;
    public string changedRing4;
    public int stringNumber1;
    public int stringNumber2;
    public int stringNumber3;
    public int stringNumber4;
    public int eatCount;
    /// <summary>
    /// Read by hand_col, where a value of 4 or 5 selects which scene's mixing step the pot
    /// collision drives.
    /// </summary>
    public int sceneCheckCount;
    public bool waterPipeCheck1 = false;
    public bool waterPipeCheck2 = false;
    public bool s3WaterPipeCheck = false;
    public int bowlCount;
    public bool scene3ArmMixing = false;
    public int knifeCount;
    public bool spoonCheck = false;
    public bool waterPipeCheck = false;
    public int robotArmCount;
    public bool scene5HandColCheck = false;
    public bool scene5MixtureCheck = false;
    public bool scene5HandCol = false;
    /// <summary>
    /// sugarWeight, trayColCount and peanutCount start at 1 and scene2PipeCol starts true; the
    /// other counters and flags start at zero or false.
    /// </summary>
    public int sugarWeight = 1;
    public int trayColCount = 1;
    public bool scene2PipeCol = true;
    public int peanutCount = 1;
    public int toppingBowls;
    public int rainbowPar;
    public int jarFillMultiColor;

    /// <summary>
    /// Private so that Instance is the only way to obtain an object.
    /// </summary>
    private GameManager()
    {
    }

    //Singleton instance. Can be called via GameManager.Instance
    public static GameManager Instance
    {
        get
        {
            // Null only before the first access; later reads return the same object.
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }
}
