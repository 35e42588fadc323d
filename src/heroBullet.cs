/*
 * Fires four bullet prefabs at once from firingPoint, one each for up, down, right and left. This
 * happens whenever Space is pressed or bulletTime (3) seconds pass, whichever comes first. Each
 * copy is placed at the firing point with this object's rotation.
 */
using UnityEngine;

public class heroBullet : MonoBehaviour
{
    [SerializeField,Tooltip("弾の発射場所")]
    private GameObject firingPoint;
    [SerializeField, Tooltip("弾")]
    private GameObject UpBullet;
    [SerializeField, Tooltip("弾")]
    private GameObject DownBullet;
    [SerializeField, Tooltip("弾")]
    private GameObject RightBullet;
    [SerializeField, Tooltip("弾")]
    private GameObject LeftBullet;
    
    //弾を打つまでの時間
    private float bulletTime = 3;
    //弾を撃てるまでの時間をカウント
    private float bulletCount = 0;

    // Update is called once per frame
    void Update()
    {
        bulletCount += Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Space) || (bulletCount >= bulletTime))
        {
            LauncherShot();
            // The counter resets on either trigger, so a Space press also restarts the automatic
            // 3-second timer.
            bulletCount = 0;
        }
    }

    //弾を発射する処理
    private void LauncherShot()
    {
        //生成位置を調整
        Vector2 pos = firingPoint.transform.position;

        //前
        Instantiate(UpBullet, pos, transform.rotation);
        //後
        Instantiate(DownBullet, pos, transform.rotation);
        //右
        Instantiate(RightBullet, pos, transform.rotation);
        //左
        Instantiate(LeftBullet, pos, transform.rotation);
    }
}
