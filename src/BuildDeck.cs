/*
 * Declares a MonoBehaviour with a private card reference; its Start and Update do nothing.
 */
using UnityEngine;

public class BuildDeck : MonoBehaviour
{
    private GameObject card;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
