/*
 * Runs a rest cycle in which an odd NowRest means a rest is in progress. A timer starts a rest,
 * and a panel then slides into view. Pressing A or D ends the rest and trades score bonus for
 * house invincibility or for harder thieves. The Score component reads NowRest and ScoreBonus to
 * decide how fast points accrue.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RestCount : MonoBehaviour
{
    [SerializeField]
    [Header ("休みまでの時間")]
    private float untilRestTime;
    private float untilRestTimeCounter;
    [SerializeField][Header("Wave数（2分の1で）レスト")]
    public int NowRest;
    RectTransform rectTransform;
    [SerializeField] [Header ("盗賊の難易度")]
    public int thiefLevel;
    [SerializeField] [Header ("家の無敵時間")]
    private float mutekiZikan = 10f;
    houseController houseScript;
    private float mutekiZikanCounter;
    [SerializeField]
    public int MutekiHantei;
    // Start is called before the first frame update
    public float ScoreBonus;
    public AudioClip audioClipRC1;
    public AudioClip audioClipRC2;
    AudioSource audioSource;
    private int NowRestOrNot;
    GameObject houseKill;
    houseKiller KillScriptRC;
    private float killed;
    private float killedTrue;
    void Start()
    {
        rectTransform =GetComponent<RectTransform>();
        audioSource = gameObject.GetComponent<AudioSource>();
        houseKill = GameObject.FindGameObjectWithTag("Player");
        KillScriptRC = houseKill.GetComponent<houseKiller>();
    }

    // Update is called once per frame
    void Update()
    {
        killed = KillScriptRC.TureKillStart;
        killedTrue = KillScriptRC.houseKilledCMP;
        untilRestTimeCounter += Time.deltaTime;
        // Checking for an even value keeps NowRest from being bumped every frame while the counter
        // stays past the limit; only EndRest resets the counter.
        if (untilRestTimeCounter >= untilRestTime && NowRest % 2 != 1)
        {
            NowRest += 1;
        }
        if(NowRest%2==1)
        {
            // NowRestOrNot makes UIDown run once per rest, not every frame, and UIDown is skipped
            // while the houseKiller's TureKillStart value is 1 or more.
            if (NowRestOrNot == 0 && killed < 1f)
            {
                UIDown();
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                ScoreBonus -= 1;
                MutekiHantei += 1;
                EndRest();
                UIUp();
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                ScoreBonus += 1;
                thiefLevel += 1;
                EndRest();
                UIUp();
            }
        }
        AllEnemyKiller();

        // The counter advances only while MutekiHantei is exactly 1; after mutekiZikan seconds (10
        // by default) both are cleared.
        if(MutekiHantei == 1)
        {
            mutekiZikanCounter += Time.deltaTime;
        }
        if(mutekiZikanCounter >= mutekiZikan)
        {
            MutekiHantei =0;
            mutekiZikanCounter = 0f;
        }
    }
    void AllEnemyKiller()
    {
        // Runs every frame, so enemies that appear during a rest, or once houseKilledCMP reaches
        // 1, are destroyed immediately.
        if (NowRest % 2 == 1 || killedTrue >= 1f)
        {
            foreach (GameObject c in GameObject.FindGameObjectsWithTag("enemyTag"))
            {
                Destroy(c.gameObject);
            }
        }
    }
    void UIDown()
    {
        audioSource.PlayOneShot(audioClipRC1);
        // Tweens the panel to anchor (0, 0) over 0.3 s; UIUp moves it back up to (0, 650).
        rectTransform.DOAnchorPos(new Vector2(0, 0), 0.3f);
        NowRestOrNot = 1;
    }
    void UIUp()
    {
        audioSource.PlayOneShot(audioClipRC2);
        rectTransform.DOAnchorPos(new Vector2(0, 650), 0.3f);
        NowRestOrNot = 0;
    }
    void EndRest()
    {
        // Makes NowRest even again and restarts the countdown to the next rest.
        NowRest += 1;
        untilRestTimeCounter = 0f;
    }
}
