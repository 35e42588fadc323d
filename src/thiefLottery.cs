/*
 * Spawns thieves at random edge cells, at an interval that shrinks as play goes on and at each
 * rest wave. Lottery counts time and, at LotteryTime, draws a side and a column and converts them
 * to a world position using ColumnLength. It then instantiates prefabEnemy; thiefBehaver reads
 * switchSide from the thiefLottery it finds by name to choose its direction. LotterySpeed lowers
 * LotteryTime each frame, scaled by TL. FixedUpdate copies NowRest and thiefLevel from the
 * Timer-tagged RestCount.
 */
using UnityEngine;
using UnityEngine.UI;  //UIを使用するのに必要

public class thiefLottery : MonoBehaviour
{
    public houseController HouseController;//HouseBehaverのHouseController参照
    float ColumnLength;
    //くじを引く間の時間
    [Header("敵が出ない間の時間")]
    [SerializeField]
    float LotteryTime;
    [Header("敵が出ない時間をどれだけ早めるか")]
    [SerializeField]
    float LotteryTimeDown;
    [Header("敵が時間経過でだんだん速くなっていく動き")]
    [SerializeField]
    float LotteryTimeRise;
    [Header("敵が時間経過でだんだん速くなっていく動き")]
    [SerializeField]
    private int TL;
    [Header("Waveごとに上がる負荷")]
    [SerializeField]
    private float TlWeight;
    //くじを引くまでの時間辛さのカウント用
    float LotteryCount;
    [Header("TF")]
    [SerializeField]
    int TLcount = 0;
    [SerializeField]
    int waveCount;

    //敵の出る側/右1左2上3下4
    [Header("敵の出る側")]
    [SerializeField]
    public int switchSide = 0;
    //敵の出る列/1～7
    [Header("敵の出る列")]
    [SerializeField]
    private int switchColumn = 0;
    //敵の出る座標X
    [Header("敵の出る座標X")]
    [SerializeField]
    private double warpCoordinatesX = 0;
    //敵の出る座標Y
    [Header("敵の出る座標Y")]
    [SerializeField]
    private double warpCoordinatesY = 0;
    //出すオブジェクト
    public GameObject prefabEnemy;

    [SerializeField] private Image image; //Imageを使うために必要

    //timerからRest読み取り//理解度2.5、難易度0.5
    private GameObject searchRest;
    private RestCount restScript;
    [SerializeField]
    private int restOrNotThief;

    //getkeydownだと取得が中途半端になる可能性があるかもしれないからTrue FalseをUpDownにした時点でTTになるようにする
    private float restOrNotThiefCount;

    // Start is called before the first frame update
    void Start()
    {
        // The spacing is copied once, so later changes to moveLength are not seen here.
        // HouseController must be assigned before Start.
        ColumnLength = HouseController.moveLength;//1.07
        searchRest = GameObject.FindGameObjectWithTag("Timer");
        restScript = searchRest.GetComponent<RestCount>();


    }

    // Update is called once per frame
    void Update()
    {
        Lottery();
        LotterySpeed();
        if (restOrNotThief == 1)
        {
            restOrNotThiefCount += Time.deltaTime;
        }
        else
        {
            restOrNotThiefCount = 0;
        }
    }
    private void FixedUpdate()
    {
        restOrNotThief = restScript.NowRest;
        // TL follows RestCount.thiefLevel and scales how fast LotteryTime shrinks.
        TL = restScript.thiefLevel;
    }

    //くじを引く
    void Lottery()
    {
        //くじを引くための時間差
        LotteryCount += Time.deltaTime;

        if (LotteryCount >= LotteryTime)
        {
            //くじを引く
            switchSide = Random.Range(1, 5);
            Debug.Log(string.Format("側面{0}", switchSide));
            if (switchSide == 1 | switchSide == 2)
            {
                switchColumn = Random.Range(1, 9);
            }
            else
            {
                switchColumn = Random.Range(1, 7);
            }
            Debug.Log(string.Format("列{0}", switchColumn));
            //座標算出
            //X座標
            if (switchSide == 1 | switchSide == 2)
            {
                // With ColumnLength 1.07, column 1 sits at x = −3.85 and column 8 at −3.85 +
                // 7×1.07 = 3.64. Y is 3.8 for side 1 and is flipped to −3.8 for side 2.
                warpCoordinatesX = -3.85 + ((switchColumn - 1) * ColumnLength);/*図で確認*/
                warpCoordinatesY = 3.8;
            }
            else
            {
                //Y座標
                warpCoordinatesY = -2.8 + ((switchColumn - 1) * ColumnLength);
                // With ColumnLength 1.07, row 1 sits at y = −2.8 and row 6 at −2.8 + 5×1.07 =
                // 2.55. X is 4.95 for side 3 and is flipped to −4.95 for side 4.
                warpCoordinatesX = 4.95;
            }

            if (switchSide == 2)
            {
                warpCoordinatesY = warpCoordinatesY * -1;
            }
            else if (switchSide == 4)
            {
                warpCoordinatesX = warpCoordinatesX * -1;
            }
            else if (switchSide == 0)
            {
                switchSide = 3;
            }
            //生成
            CreateObject();
            // Each new wait uses the current LotteryTime, which LotterySpeed keeps shrinking.
            LotteryCount = 0;
        }
    }

    //くじ当選者の召喚
    void CreateObject()
    {
        float x = (float)warpCoordinatesX;
        float y = (float)warpCoordinatesY;
        Instantiate(prefabEnemy, new Vector2(x, y), Quaternion.identity);
    }

    //くじを引く間隔の調整
    void LotterySpeed()
    {
        //時間経過で敵が引かれる時間が減る
        if (LotteryTime > 0.15f & TL >= 1)
        {
            // Over one second of play this subtracts TL / LotteryTimeRise. For example,
            // LotteryTimeRise 100 and TL 2 take 0.02 seconds off per second. With TL below 1 the
            // rate is 1 / LotteryTimeRise.
            LotteryTime -= (Time.deltaTime / LotteryTimeRise) * TL;
        }
        else if (LotteryTime > 0.15f & TL < 1)
        {
            LotteryTime -= Time.deltaTime / LotteryTimeRise;
        }
        // The steady decrease stops once LotteryTime is no longer above 0.15. Dropping below 0.1,
        // for example after a wave subtraction, resets it to 0.5.
        if (LotteryTime < 0.1)
        {
            LotteryTime = 0.5f;
        }
        // During an odd NowRest, one D or A press lowers LotteryTime, and TLcount then blocks
        // further presses. waveCount is raised to at least 1 first, so the divisions never divide
        // by zero.
        if ((restOrNotThief % 2) == 1 & TLcount == 0)
        {
            if (waveCount == 0)
            {
                waveCount++;
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                if (TL >= 1)
                {
                    // The cast makes this a float division. With TL 2, the first wave subtracts
                    // 2/1 = 2 and the next subtracts 2/2 = 1. D with TL below 1 leaves waveCount
                    // unchanged.
                    LotteryTime -= (float)TL / waveCount;
                    waveCount++;
                }
                else
                {
                    LotteryTime -= 1.0f / waveCount;
                }
                TLcount = 1;


            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                LotteryTime -= 1.0f / waveCount;
                waveCount++;
                TLcount = 1;
            }
        }
        else if ((restOrNotThief % 2) == 0 & TLcount == 1)
        {

            // Clearing TLcount when NowRest turns even lets the next rest period accept one more
            // press.
            TLcount = 0;

        }



    }


}
