/*
 * On a Z press, once heroCoolTime seconds have passed since the last spawn, picks a random unused
 * cell from sides 1–3 and columns 1–5. It marks that cell in heroTable, converts side and column
 * to fixed world coordinates, and spawns prefabHero there with no rotation.
 */
using UnityEngine;

public class heroLottery : MonoBehaviour
{
    public houseController HouseController;//HouseBehaverのHouseController参照
    /// <summary>
    /// A cell holds 1 once a hero has been placed there. Only indices 1–3 and 1–5 are ever used.
    /// </summary>
    int[,] heroTable = new int[6, 8];
    float ColumnLength;
    //ヒーローが出ない間の時間
    [Header("ヒーローが出ない間の時間")]
    [SerializeField]
    private float heroCoolTime;
    //カウント用
    private float heroCoolTimeCount;
    //出したヒーローの数
    private int heroCount;

    //ヒーローの出る側
    [Header("ヒーローの出る側")]
    [SerializeField]
    public int heroSwitchSide = 0;
    //ヒーローの出る列
    [Header("ヒーローの出る列")]
    [SerializeField]
    private int heroSwitchColumn = 0;
    //ヒーローの出る座標X
    [Header("ヒーローの出る座標X")]
    [SerializeField]
    private double heroWarpCoordinatesX = 0;
    //ヒーローの出る座標Y
    [Header("ヒーローの出る座標Y")]
    [SerializeField]
    private double heroWarpCoordinatesY = 0;
    //出すオブジェクト
    public GameObject prefabHero;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        //くじを引くための時間差
        heroCoolTimeCount += Time.deltaTime;
        // Sides 1 to 3 by columns 1 to 5 give 15 cells; once all are taken, Z does nothing.
        if (heroCoolTimeCount >= heroCoolTime && Input.GetKeyDown(KeyCode.Z) && heroCount < 15)
        {
            // Random.Range with int arguments excludes the upper bound, so the draws are sides 1–3
            // and columns 1–5. The loop redraws until it hits a free cell. The heroCount < 15
            // check guarantees one exists, so the loop can end.
            do
            {//くじを引く
                heroSwitchSide = Random.Range(1, 4);
                heroSwitchColumn = Random.Range(1, 6);
                Debug.Log(string.Format("側面{0}", heroSwitchSide));
            } while (heroTable[heroSwitchSide, heroSwitchColumn] == 1);
            heroTable[heroSwitchSide, heroSwitchColumn] = 1;
            heroCount++;
            //座標算出
            //Y座標
            if (heroSwitchSide < 2)
            {
                // Side 1 gives (3−1)×1.1−0.55 = 1.65. Through the else branch, side 2 gives −0.55
                // and side 3 gives −1.65.
                heroWarpCoordinatesY = (3 - heroSwitchSide) * 1.1 - 0.55;
            }
            else
            {
                heroWarpCoordinatesY = (2 - heroSwitchSide) * 1.1 - 0.55;
            }
            //X座標
            if (heroSwitchColumn < 3)
            {
                // Column 1 gives (4−1)×1.1−0.55 = 2.75 and column 2 gives 1.65. Through the else
                // branch, columns 3, 4 and 5 give −0.55, −1.65 and −2.75.
                heroWarpCoordinatesX = (4 - heroSwitchColumn) * 1.1 - 0.55;
            }
            else
            {
                heroWarpCoordinatesX = (3 - heroSwitchColumn) * 1.1 - 0.55;
            }
            Debug.Log(string.Format("x座標{0}", heroWarpCoordinatesX));
            Debug.Log(string.Format("y座標{0}", heroWarpCoordinatesY));
            //生成
            CreateObject();
            // The cooldown restarts only after a spawn. Until then the count keeps growing, so Z
            // works at once after any long pause.
            heroCoolTimeCount = 0;
        }
    }

    //くじ当選者の召喚
    void CreateObject()
    {
        // The double coordinates are narrowed to float because Vector2 takes floats.
        float x = (float)heroWarpCoordinatesX;
        float y = (float)heroWarpCoordinatesY;
        Instantiate(prefabHero, new Vector2(x, y), Quaternion.identity);
    }
}
