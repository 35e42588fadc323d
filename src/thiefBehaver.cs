using UnityEngine;
using DG.Tweening;

/// <summary>
/// Thief that waits enemyHold seconds, then drifts into the field, away from the side it came
/// from, and freezes once the house is caught.
/// </summary>
public class thiefBehaver : MonoBehaviour
{
    int thiefSide = 4;
    //動きを止める時間
    [Header("敵の待ち時間")]
    [SerializeField]
    public float enemyHold;
    //移動距離
    [Header("敵の移動距離")]
    [SerializeField]
    public float enemyMove;
    //移動にかかる時間
    [Header("敵の移動速度")]
    [SerializeField]
    public float enemyMoveTime;
    //消すまでにかかる時間
    [Header("敵が消える時間")]
    [SerializeField]
    private float killTime = 40;

    //X,Y方向の移動
    private float enemyMoveX;
    private float enemyMoveY;

    //列と側面
    private GameObject enemyGenerator;
    public thiefLottery thiefL;

    //消すまでの時間
    private float killCount;
    //殺した時1
    private float killed;
    //houseの位置
    private GameObject houseKill;
    //alterKilllStart
    private houseKiller KillScriptTB;

    // Start is called before the first frame update
    void Start()
    {
        houseKill = GameObject.FindGameObjectWithTag("Player");
        if (houseKill != null)
        {
            KillScriptTB = houseKill.GetComponent<houseKiller>();
        }
        transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.5f);
        //どこからやってきたか
        enemyGenerator = GameObject.Find("ThiefGenerater");
        thiefL = enemyGenerator.GetComponent<thiefLottery>();

        Debug.Log(string.Format("{0}", thiefL.switchSide));
        // Reads the spawner's current side, so this must run before the next lottery overwrites
        // it.
        thiefSide = thiefL.switchSide;
        // Only one axis is set; the other stays 0, so movement is straight.
        switch (thiefSide)
        {
            case 1:
                enemyMoveY = enemyMove * -1;
                break;
            case 2:
                enemyMoveY = enemyMove;
                break;
            case 3:
                enemyMoveX = enemyMove * -1;
                break;
            case 4:
                enemyMoveX = enemyMove;
                break;
        }
        Debug.Log(string.Format("側面{0}", thiefSide));
        Debug.Log(string.Format("X{0}", enemyMoveX));
        Debug.Log(string.Format("Y{0}", enemyMoveY));
    }

    // Update is called once per frame
    void Update()
    {
        // When the Player-tagged house is gone, the thief stops for good.
        if (houseKill == null)
        {
            killed = 1;
        }
        if (killed >= 1)
        {
            KillStopEnemy();
        }
        else
        {
            // KillScriptTB is only set if the house was found in Start.
            killed = KillScriptTB.TureKillStart;
            if (killCount >= enemyHold)
            {
                // A new relative tween starts every frame after the hold, so the moves stack up.
                Move();
            }

            killCount += Time.deltaTime;
            // killCount keeps running during movement; at killTime (40 s) the thief is removed.
            if (killCount >= killTime)
            {
                Destroy(this.gameObject);
            }
        }
    }
    //盗賊の移動
    private void Move()
    {
        transform.DOLocalMove(new Vector2(enemyMoveX, enemyMoveY), enemyMoveTime).SetEase(Ease.Linear).SetRelative().SetLink(this.gameObject);
    }

    //その場に停止
    private void KillStopEnemy()
    {
        // Stops every tween on this transform so the thief halts where it is.
        transform.DOKill();
    }
}
