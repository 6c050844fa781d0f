/*
 * Holds the player's life as a slider value, moved by LevelManager's step sizes, and runs
 * onLifeIsZero when it reaches the zero field.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour
{
  public static LifeManager instance{
  get;set;
  }

	public UISlider lifeBar;
	public EventDelegate onLifeIsZero;
  public float zero;

  void Awake(){
    if(instance == null){
      instance = this.GetComponent<LifeManager>();
    }
  }

  public void increaseLife(){
    lifeBar.value += LevelManager.lifeIncreaseAmount;
  }

  public void decreaseLife(){
    lifeBar.value -= LevelManager.lifeDecreaseAmount;

    // The comparison is an exact float equality with zero, checked after every decrease. The
    // callback runs only when the value lands exactly on it, and runs again on each call while it
    // stays there.
    if(lifeBar.value.Equals(zero)){
      onLifeIsZero.Execute();
    }
  }
}
