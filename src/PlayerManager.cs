using System.Collections;
using UnityEngine;

/// <summary>
/// The player's run: the car, its nitro tank and damage, the score, the smash with its save-me
/// countdown, and the end of the game.
/// </summary>
public class PlayerManager : SingletonBehaviour<PlayerManager>
{
    /// <summary>
    /// Filled from the car's boostCapacity at the start. CarMovement burns 0.1 every 0.1 s of
    /// turbo, so a capacity of 5 lasts 5 seconds.
    /// </summary>
    public class NitroTank
    {
        private readonly float _capacity;
        private float _amount;

        public NitroTank(float capacity)
        {
            _capacity = capacity;
            _amount = capacity;
        }

        public bool isEmpty
        {
            get { return _amount <= 0.001f; }
        }

        public void burn(float value)
        {
            _amount = Mathf.Max(_amount - value, 0f);
        }

        public void clearNitro()
        {
            _amount = 0f;
        }

        public void Fill()
        {
            _amount = _capacity;
        }
    }

    public GameObject player;

    [HideInInspector]
    public CarMovement carMovement;

    [HideInInspector]
    public Parametrs _parametrs;

    public NitroTank Nitro;

    /// <summary>
    /// 1 or more smashes the car. A health pack sets it below zero as a buffer.
    /// </summary>
    [HideInInspector]
    public float damage;

    [HideInInspector]
    public bool killed;

    /// <summary>
    /// Smashes so far in this run; Keys.Needed prices the revival from it.
    /// </summary>
    [HideInInspector]
    public int number_of_saveMeUsed;

    private float _score;
    private float _topSpeed;
    private float _lastZ;
    private bool _gameOver;

    public bool IsAlive
    {
        get { return !killed; }
    }

    public float Speed
    {
        get { return carMovement.rigidbody.velocity.magnitude; }
    }

    void Awake()
    {
        // Taken here, before any Start, because CarMovement and CarCollisions read them in theirs.
        carMovement = player.GetComponent<CarMovement>();
        _parametrs = player.GetComponent<Parametrs>();
        Nitro = new NitroTank(_parametrs.boostCapacity);
    }

    void Start()
    {
        GameSettings.totalGames++;
        GameSettings.number_of_games_played_from_startup++;
        GameSettings.summary = false;
        _lastZ = player.transform.position.z;

        // Nothing else sets up the gameplay camera and its effects.
        foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
        {
            if (behaviour is IWakeUp)
                ((IWakeUp)behaviour).WakeUp();
        }
    }

    void Update()
    {
        if (_gameOver)
            return;

        float z = player.transform.position.z;
        if (killed)
        {
            // The save-me countdown ran out without a revival.
            if (GuiManager.instance.licznikRepairMe.finished)
                EndGame();
        }
        else
        {
            // Only forward travel scores, more under turbo.
            if (z > _lastZ)
                _score += (z - _lastZ) * carMovement.getScoreMultiply() * (1f + carMovement.getTurboBonusMultiply()) / 10f;
            _topSpeed = Mathf.Max(_topSpeed, Speed);

            if (damage >= 1f)
                Smash();
        }
        _lastZ = z;
    }

    private void Smash()
    {
        killed = true;
        number_of_saveMeUsed++;
        carMovement.EndTurbo();
        carMovement.setDeath();
        GuiManager.instance.licznikRepairMe.finished = false;
        GuiManager.instance.EndGameMenu();
    }

    /// <summary>
    /// Called by Keys.Use once the keys are paid: the car drives on undamaged.
    /// </summary>
    public void Respawn()
    {
        damage = 0f;
        killed = false;
        carMovement.setLive();
        carMovement.SetBothTracksSimultaneously(Mathf.Clamp(carMovement.track, 0, 3));
        GuiManager.instance.licznikRepairMe.run = false;
        GuiManager.instance.ContinueGameplay();
    }

    public IEnumerator FinishCareerLevel(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (!_gameOver)
            EndGame();
    }

    /// <summary>
    /// What play changed is kept also when the player leaves the level early or quits.
    /// </summary>
    void OnDestroy()
    {
        GameSettings.Save();
    }

    private void EndGame()
    {
        _gameOver = true;

        // One coin for every 10 points, twice that with the double coin pack.
        GameSettings.CashErnedForNewScore = Mathf.Floor(_score / 10f) * (GameSettings.doublePack == 1 ? 2 : 1);
        GameSettings.Cash += (int)GameSettings.CashErnedForNewScore;

        // Index 0 holds the best score, 1 the best speed, both whole numbers.
        int score = (int)_score;
        int topSpeed = (int)_topSpeed;
        GameSettings.isScoreRecord = score > GameSettings.leaderBoard_score[0];
        if (GameSettings.isScoreRecord)
            GameSettings.leaderBoard_score[0] = score;
        GameSettings.isSpeedRecord = topSpeed > GameSettings.leaderBoard_score[1];
        if (GameSettings.isSpeedRecord)
            GameSettings.leaderBoard_score[1] = topSpeed;

        GameSettings.summary = true;
        GameSettings.Save();
        GuiManager.instance.ShowRateMe();
    }
}
