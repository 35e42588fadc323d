using TMPro;
using UnityEngine;

public class EndScore : MonoBehaviour
{
    [SerializeField]
    [Header("Scoreのテキスト")]
    private TextMeshProUGUI EndScoerText;
    GameObject searchRestScore;
    Score restScriptScoreResult;
    int displayEndScore;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Score" with a Score component at Start, or Update throws.
        searchRestScore = GameObject.FindGameObjectWithTag("Score");
        restScriptScoreResult = searchRestScore.GetComponent<Score>();

    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so the final text tracks later score changes.
        EndScoerText.text = "Score "+restScriptScoreResult.TotalScoer.ToString();
    }
}
