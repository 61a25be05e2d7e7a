/*
 * Plays a full-screen intro video on Awake when the general game flag is set; an instance marked
 * segundo clears that flag so later loads skip it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class Playvideo : MonoBehaviour
{
    public string video1 = "ignicionintro.mp4";
    public bool segundo = false;
  
    void Awake()
    {
       
        if(control_game_general.objeto.getbool()){
            if(segundo){
               control_game_general.objeto.setbool(false); 
            }             
            StartCoroutine(PlayStreamingVideo(video1));
        }

    }

    IEnumerator PlayStreamingVideo(string url)
    {
        // CancelOnInput lets player input end the video early.
        Handheld.PlayFullScreenMovie(url, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
        yield return new WaitForEndOfFrame();
    }
}
