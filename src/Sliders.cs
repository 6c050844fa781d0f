/*
 * Eases the health bar toward the last health value given, closing a fraction deltaTime*5 of the
 * gap each frame. reset fills the bar, but Update then eases it back toward health.
 */
using UnityEngine;

public class Sliders : MonoBehaviour {
    public Slider healthBar;
    private float health = 1;
    public void updateHealth(float health) {
        this.health = health;
    }

    public void reset() {
        healthBar.Value = 1;
    }

    void Update() {        
        healthBar.Value = Mathf.Lerp(healthBar.Value, health, Time.deltaTime * 5);
    }

    public void setVisible(bool isVisible) {
        healthBar.setVisible(isVisible);
    }
}
