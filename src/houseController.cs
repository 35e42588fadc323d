/*
 * Moves the house one grid step per held arrow key, at most once every moveTime seconds, playing
 * audioClipHC on each step. Moves stop once the Player-tagged houseKiller reports TureKillStart
 * above zero. moveLimitterX and moveLimitterY track the grid position and keep it within 0–7 and
 * 0–5. thiefLottery reads moveLength as its column spacing.
 */
using UnityEngine;
using DG.Tweening;

public class houseController : MonoBehaviour
{
    [SerializeField]
    private float moveTime;
    private float waitTime;
    public float moveLength;//1.07ジャスト時は1だよ
    private float moveLengthX;
    private float moveLengthY;

    //timerからRest読み取り//理解度2.5、難易度0.5
    private GameObject searchRestHouse;
    private RestCount restScriptHouse;

    //検知用
    [SerializeField]
    private int moveLimitterX;
    [SerializeField]
    private int moveLimitterY;

    public AudioClip audioClipHC;
    private AudioSource audioSource;


    //検知用
    //houseの位置
    private GameObject houseKill;
    //alterKilllStart
    private houseKiller KillScriptHC;
    //殺した時1
    private float killed;

    // Start is called before the first frame update
    void Start()
    {
        moveLengthX = moveLengthY = moveLength;

        //timericonから読み取り//理解度2.5、難易度0.5
        searchRestHouse = GameObject.FindGameObjectWithTag("Timer");
        restScriptHouse = searchRestHouse.GetComponent<RestCount>();

        // These values overwrite the inspector values. From column 5, row 3 the house can take 2
        // steps right, 5 left, 2 up and 3 down.
        moveLimitterX = 5;
        moveLimitterY = 3;

        //Audioの取得
        audioSource = gameObject.GetComponent<AudioSource>();
        //houseの位置を検知//
        //オブジェクト捜してKillControllerを取得する。
        houseKill = GameObject.FindGameObjectWithTag("Player");
        KillScriptHC = houseKill.GetComponent<houseKiller>();
    }

    // Update is called once per frame
    void Update()
    {
        killed = KillScriptHC.TureKillStart;
        waitTime += Time.deltaTime;
        // Once killed, waitTime keeps growing but no move is tried again. While alive, the timer
        // resets after each check, held key or not.
        if (waitTime > moveTime & (killed <= 0))
        {
            houseMove();
            waitTime = 0;
        }
    }

    //図でいうと上から右回転
    private void houseMove()
    {
        // A key at its edge fails its condition and the chain moves on to the next key. For
        // example, with Up held at moveLimitterY 5 and no other key down, nothing moves. The
        // counters change only when a step is actually taken.
        if (Input.GetKey(KeyCode.UpArrow) & moveLimitterY < 5)
        {
            moveLengthX = 0;
            houseDirection();
            moveLimitterY++;
        }
        else if (Input.GetKey(KeyCode.DownArrow) & moveLimitterY > 0)
        {
            moveLengthX = 0;
            moveLengthY *= -1;
            houseDirection();
            moveLimitterY--;
        }
        else if (Input.GetKey(KeyCode.RightArrow) & moveLimitterX < 7)
        {
            moveLengthY = 0;
            houseDirection();
            moveLimitterX++;
        }
        else if (Input.GetKey(KeyCode.LeftArrow) & moveLimitterX > 0)
        {
            moveLengthX *= -1;
            moveLengthY = 0;
            houseDirection();
            moveLimitterX--;
        }
    }



    //houseの動き
    void houseDirection()
    {
        audioSource.PlayOneShot(audioClipHC);
        transform.DOLocalMove(new Vector2(moveLengthX, moveLengthY), moveTime).SetEase(Ease.InOutQuad).SetRelative();
        // This restores both axes, because houseMove only zeroes or negates the one it needs.
        moveLengthX = moveLengthY = moveLength;

    }
}
