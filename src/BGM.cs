/*
 * Plays clip1 from this object's AudioSource at start, then each frame reads the houseKiller on
 * the Player-tagged object. Once TureKillStart is above zero, the music stops. Once houseKilledCMP
 * also reaches 1, clip2 plays a single time. Start must find the Player-tagged object before
 * Update reads it.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    [SerializeField]
    public AudioClip clip1;
    [SerializeField]
    public AudioClip clip2;
    [SerializeField]
    public AudioSource source1;
    [SerializeField]
    public AudioSource source2;


    //houseの位置
    private GameObject houseKill;
    //alterKilllStart
    private houseKiller KillScriptBGM;
    private houseKiller KillScriptBGMT;
    //殺した時1
    private float killed;
    private float Truekilled;
    //BGMを変える時間
    private int ChangeBGMTime;


    // Start is called before the first frame update
    void Start()
    {
        //Audioの取得とソースの追加
        source1 = gameObject.GetComponent<AudioSource>();
        source1.clip = clip1;

        //オブジェクト捜してKillControllerを取得する。
        houseKill = GameObject.FindGameObjectWithTag("Player");
        KillScriptBGM = houseKill.GetComponent<houseKiller>();
        // Both fields come from the same lookup on the same object, so Update reads TureKillStart
        // and houseKilledCMP from one houseKiller.
        KillScriptBGMT = houseKill.GetComponent<houseKiller>();
        source1.Play();
    }

    // Update is called once per frame
    void Update()
    {
        killed = KillScriptBGM.TureKillStart;
        Truekilled = KillScriptBGMT.houseKilledCMP;
        // ChangeBGMTime stays 0 until clip2 starts, so source1.Stop repeats every frame between
        // the kill and the house's removal; after it becomes 1 the whole block is skipped and
        // clip2 keeps playing.
        if (killed > 0 & ChangeBGMTime == 0)
        {
            source1.Stop();
            if (Truekilled >= 1)
            {
                ChangeBGM();
                ChangeBGMTime = 1;
            }
        }
    }

    void ChangeBGM()
    {
        if (ChangeBGMTime <= 0)
        {
            // This is the same AudioSource that source1 holds, so swapping its clip replaces the
            // stopped music rather than adding a second track.
            source2 = gameObject.GetComponent<AudioSource>();
            source2.clip = clip2;
            source2.Play();
        }
    }
}
