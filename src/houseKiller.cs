/*
 * Detects the house being caught. Any trigger entering its 2D collider, while
 * RestCount.MutekiHantei is 0 and NowRest is not 1, plays a kill sound and sets TureKillStart to
 * 1. TrueKill then counts 0.75 seconds, destroys the object and sets houseKilledCMP to 1. Other
 * scripts poll these two public fields. TureKillStart halts house movement, thieves and the first
 * BGM. houseKilledCMP brings in the end canvas and the second BGM.
 */
using UnityEngine;
using UnityEngine.UI;  //UIを使用するのに必要
using DG.Tweening;

public class houseKiller : MonoBehaviour
{
    [SerializeField] private Image image; //Imageを使うために必要

    //timerからRest読み取り//理解度2.5、難易度0.5
    private GameObject searchRest;
    private RestCount restScript;
    [SerializeField]
    private int restOrNotHouse;
    private float restOrNotHouseCount;

    //クリア判定用

    //houseがキルされるまでのカウント
    public float houseKilled = 0;
    //houseを完全に消すまでのカウント
    public float houseKilledCMP = 0;

    //Audio
    public float KillVolume = 0.6f;
    public BoxCollider2D HouseColloder;
    public AudioClip audioClipHKKill;
    private AudioSource audioSource;
    //enemyからキルされたら起動するスイッチ//殺されて1
    public float TureKillStart;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("start");
        //TimerIconのスクリプトの情報を取得
        searchRest = GameObject.FindGameObjectWithTag("Timer");
        restScript = searchRest.GetComponent<RestCount>();

        //音楽の取り込み
        audioSource = gameObject.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // restOrNotHouse holds the value copied in the latest FixedUpdate, so it can lag NowRest
        // by up to one physics step.
        if (restOrNotHouse == 1)
        {
            restOrNotHouseCount += Time.deltaTime;
        }
        else
        {
            restOrNotHouseCount = 0;
        }

        TrueKill();
    }

    //fixedupdateだと物理挙動さわるから
    void FixedUpdate()
    {
        restOrNotHouse = restScript.NowRest;
    }

    //タグネームで衝突先を判別　誰かがぶつかったら動く
    void OnTriggerEnter2D(Collider2D trigger)
    {
        // No tag is checked, so any trigger collider counts. A repeat hit only sets TureKillStart
        // to 1 again, but it replays the sound.
        if (restScript.MutekiHantei == 0 && restOrNotHouse != 1)
        {
            audioSource.PlayOneShot(audioClipHKKill);
            TureKillStart = 1;
        }
    }

    //ほんとに死んでるパート---------
    void TrueKill()
    {
        if (TureKillStart == 1)
        {
            // Volume is set to KillVolume every frame while the house is dying.
            GetComponent<AudioSource>().volume = KillVolume;

            houseKilled += Time.deltaTime;
            // houseKilled counts only after the kill. At 0.75 seconds (about 45 frames at 60 fps)
            // the object is destroyed and houseKilledCMP becomes 1.
            if (houseKilled >= 0.75)
            {
                Destroy(this.gameObject);
                houseKilledCMP = 1;
            }
        }
    }
}
