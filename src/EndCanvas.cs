/*
 * Slides this end panel into view once the house has been removed, then lets the player restart or
 * leave. Start caches the RectTransform, the AudioSource and the houseKiller on the Player-tagged
 * object. Update polls houseKilledCMP each frame, and once it reaches 0.7 it calls UIDown;
 * houseKiller only ever sets that field to 1.
 */
using DG.Tweening; //  DOTween使用に必要(基本機能)
using DG.Tweening.Core; //  DOTween使用に必要(DOGetter＜T＞を取得)
using DG.Tweening.Plugins.Options; //  DOTween使用に必要(オプション)
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCanvas : MonoBehaviour
{
    //RectTransform をメンバー変数として用意する
    RectTransform rectTransform;

    //AudioClip
    public AudioClip audioClipEC;
    private AudioSource audioSource;
    /// <summary>
    /// 0 until the panel has slid in, then 1 for the rest of the scene.
    /// </summary>
    private int onetime;

    private GameObject houseKill;
    //alterKilllStart
    private houseKiller KillScriptEC;
    //殺した時1
    private float Truekilled;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();

        //音楽の情報を取り込み
        audioSource = gameObject.GetComponent<AudioSource>();

        houseKill = GameObject.FindGameObjectWithTag("Player");
        KillScriptEC = houseKill.GetComponent<houseKiller>();

    }

    // Update is called once per frame
    void Update()
    {
        Truekilled = KillScriptEC.houseKilledCMP;
        if (Truekilled >= 0.7)
        {
            UIDown();

            // Keys are read only after the house is gone. D reloads the current scene by its name,
            // restarting the stage, and A loads the Top scene.
            if (Input.GetKeyDown(KeyCode.D))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                SceneManager.LoadScene("Top");
            }
        }

    }

    //カンバスUI_DOTween移動(一度だけ)
    private void UIDown()
    {
        // UIDown runs every frame after the house is gone, so this guard keeps the sound and the
        // tween to the first call.
        if (onetime == 0)
        {
            //再生
            audioSource.PlayOneShot(audioClipEC);
            onetime = 1;
            rectTransform.DOAnchorPos(new Vector2(0f, 0f), 0.3f);
        }
    }
}
