/*
 * Counts entries into checkpoint-tagged triggers and shows the count in a UI text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Point : MonoBehaviour
{

    public int point;
    public Text text;

    void Start()
    {

    }

    void Update()
    {
        text.text = point.ToString();
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "checkpoint")
        {
            // Re-entering the same checkpoint counts again.
            point++;
        }
    }

}
