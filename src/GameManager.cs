/*
 * Singleton state machine for a game session, where each private on* method sets GameStatus, whose
 * setter hands the new state to every onGameStateChange subscriber. The public event calls are the
 * entry points: coldStartGame, startGame, pauseGame, restartGame, giveOneMoreChance and endGame.
 * coldStartGame goes through READY and then to the tutorial or to IDLE, depending on a saved flag.
 * Only the idle and full-pause states touch Time.timeScale.
 */
using UnityEngine;
using Tan;

public class GameManager : Singleton<GameManager> {

    public delegate void OnGameStateChange (GameState state);
	public OnGameStateChange onGameStateChange;

    GameState gameState;

    protected GameManager(){}

	public GameState GameStatus{
		get{return gameState;}
        private set
        {
            gameState = value;
            if (onGameStateChange != null)
                onGameStateChange(gameState);
        }
	}

    GameState previousGameState;

	void onReady(){
		GameStatus = GameState.READY;

    // Unless the stored flag is exactly 1, the tutorial window opens, and onDoneTutorial later
    // moves the game to IDLE.
    if(!didTutorital()){
				onTutorial();
    }
    else{
	      onIdle();
    }
	}

	bool didTutorital(){
	  if(PrefManager.instance.getIntValue("didTutorial")
                  .Equals(1)){
	    return true;
		}
	  return false;
	}

	void onTutorial(){
		GameStatus = GameState.TUTORIAL;
    WindowManager.instance.show(WindowManager.TUTORIAL);
	}

	void onIdle(){
		GameStatus = GameState.IDLE;
    // Setting the scale back to 1 undoes the freeze applied by onPause.
    Time.timeScale = 1;
	}

	void onPause(){
		GameStatus = GameState.PAUSE;
    Time.timeScale = 0;
	}

  void onPauseOnlyGame(){
		GameStatus = GameState.PAUSE_ONLY_GAME;
  }

	void onOneMoreChance(){
		GameStatus = GameState.ONE_MORE_CHANCE;
	}

	void onEnd(){
		GameStatus = GameState.END;
	}

  //Event calls
  public void onDoneTutorial(){
		startGame();
  }


  protected virtual void Start(){}

  public void coldStartGame(){
    onReady();
  }

  public void startGame(){
    onIdle();
  }

  public void pauseGame(float timeScale){
    // Only a timeScale of exactly 0 freezes time. Any other value changes the state alone and
    // leaves Time.timeScale where it was.
    if(timeScale.Equals(0f)){
      onPause();
    }
    else{
      onPauseOnlyGame();
    }
  }

  public void restartGame(){
    onIdle();
  }

  public void giveOneMoreChance(){
    onOneMoreChance();
  }

  public void endGame(){
    onEnd();
  }

  //Manage Process States

  public bool isGameStateIdle(){
    if(gameState.Equals(GameState.IDLE)){
      return true;
    }
    return false;
  }
}
