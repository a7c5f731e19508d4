using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    public UISlider slider; // Bar to show the health.
    public static float health; // The player's health.
    public static float maxHealth;
    public float tempTime;
    public float timeToDec;

    public UILabel gameOver;
    public GameObject gameOverPanel;

    public GameObject gamePanel;
    public GameObject pausePanel;

    public GameObject healthPackage;

    public GameObject AdsManager;

    private void Start() // Use this for initialization
    {
        AdsManager = GameObject.FindGameObjectWithTag("AdManager");
        maxHealth = 45;
        health = maxHealth;
        tempTime = 0;
        timeToDec = 2.0f;

        gameOverPanel.SetActive(false); // Ilk basta Game Over Panelini false yapiyorum.
    }

    private void Update() // Update is called every frame.
    {
        // Setting timeScale to 0.75 at game over stops this block on later frames, so the
        // game-over panels and ad request run only once.
        if (Time.timeScale == 1)
        {
            if (EnemyMovement.healthDecrease == true)
            {
                if (tempTime < timeToDec)
                {
                    tempTime += Time.deltaTime;
                }

                else
                {
                    health--; // her timeToDec saniyede bir health'i azalt.
                    // Resetting to zero drops any time past timeToDec, so each step takes slightly
                    // over two seconds; 45 steps empty full health in about 90 seconds.
                    tempTime = 0;

                    // Update the health slider's value based on the player's health.
                    slider.sliderValue = health / maxHealth;
                }
            }

            if (Mathf.Ceil(health) == 0)
            {
                Time.timeScale = 0.75f;
                gameOverPanel.SetActive(true);
                gamePanel.SetActive(false);
                AdsManager.SendMessage("ShowHeyZap", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void healthControl()
    {
        health = maxHealth;
    }
}
