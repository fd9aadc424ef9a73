/*
 * Rates the level by shots fired, then loads the next scene after five seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour {
    public void EndLevel() {
        // Integer division costs one star per four shots: 5 shots gives 3 - 1 = 2, clamped to 1
        // through 3.
        var stars = Math.Clamp(3 - cannon.amtFired / 4, 1, 3);
        
        print($"Fired {cannon.amtFired} / Stars {stars}");
        scoreAnimator.SetInteger("Stars", stars);
        Invoke("NextLevel", 5);
    }
    
    public void NextLevel() {
        SceneManager.LoadScene(nextLevelName);
    }
    
    public Animator scoreAnimator;
    public Cannon cannon;
    public string nextLevelName;
}
