using UnityEngine;
using DG.Tweening;

/// <summary>
/// Bullet fired upward; it tweens once and is destroyed by its own timer.
/// </summary>
public class BulletBehaver : MonoBehaviour
{
    //弾が移動する時間
    private float destroyTime = 5;
    //削除までの時間をカウント
    private float destroyCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Moves 20 units up relative to the spawn point over one second.
        transform.DOLocalMove(new Vector2(0f, 20f), 1f).SetEase(Ease.InOutQuad).SetRelative();
    }

    // Update is called once per frame
    void Update()
    {
        destroyCount += Time.deltaTime;
        // Removed after 5 seconds, well after the one-second tween ends.
        if (destroyCount >= destroyTime)
        {
            Destroy(this.gameObject);
        }
    }
}
