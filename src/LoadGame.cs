using UnityEngine;

public class LoadGame : MonoBehaviour {

    public Transform game;

	// Use this for initialization
	void Start () {
        // The GamePlay root is created only when none tagged "GamePlay" exists. PlayNum still
        // counts every Start.
        GameObject gameObj = GameObject.FindGameObjectWithTag("GamePlay");
        if (gameObj == null)
        {
            Instantiate(game, game.position, game.rotation);
        }
        GameR.PlayNum++;
        Debug.Log(GameR.PlayNum);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
