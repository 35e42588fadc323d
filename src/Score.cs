/*
 * Adds to a time-based score while no rest is running and a Player-tagged object exists, scaling
 * the rate by RestCount's ScoreBonus, and shows the truncated total every frame. Start finds
 * RestCount through the Timer tag, so that object must exist by then.
 */
using UnityEngine;
using TMPro;

public class Score : MonoBehaviour
{
    [SerializeField]
    [Header("Scoreのテキスト")]
    private TextMeshProUGUI TotalScoerText;
    [SerializeField] [Header ("1秒1点のスコア")]
    private float TimeRelatedScore;
    GameObject searchRest;
    RestCount restScript;
    [SerializeField]
    float restOrNotHouse;
    [SerializeField]
    public float restBounus;
    GameObject searchRestScore;
    RestCount restScriptScore;
    public int TotalScoer;

    // Start is called before the first frame update
    void Start()
    {
        searchRestScore = GameObject.FindGameObjectWithTag("Timer");
        restScriptScore = searchRestScore.GetComponent<RestCount>();
    }

    void Update()
    {
        if(restScriptScore.NowRest %2 != 1&&GameObject.FindGameObjectWithTag("Player") != null)
        {
            restBounus = restScriptScore.ScoreBonus;
            if(restBounus >=1)
            {
                // With a bonus of 2, this adds 3 points per second; the branch below gives a bonus
                // of -2 one third of a point per second.
                TimeRelatedScore += (restBounus + 1) * Time.deltaTime;
            }else if(restBounus == 0)
            {
                TimeRelatedScore += Time.deltaTime;
            }
            else if (restBounus <= -1)
            {
                TimeRelatedScore += Time.deltaTime/(1-restBounus);
            }
            
        }
        // The cast truncates toward zero, so 2.9 accumulated points show as 2.
        TotalScoer = (int)TimeRelatedScore;
        TotalScoerText.text = "Score " + TotalScoer.ToString() ;
    }

    //固定タイプアップデート
    private void FixedUpdate()
    {
        restOrNotHouse = restScriptScore.NowRest;
    }
}
