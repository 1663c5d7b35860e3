/*
 * Applies the saved sound settings to the audio source when this object starts or is re-enabled.
 * Start and OnEnable run the same check, and Unity calls OnEnable before Start on first
 * activation, so this logic runs twice then.
 */
using System;
using UnityEngine;

public class AudioController : MonoBehaviour
{
  public AudioSource source;

  private void Start()
  {
    // Nothing happens unless both the source and GameStart.optionPanel exist.
    if ((UnityEngine.Object) this.source != (UnityEngine.Object) null && (UnityEngine.Object) GameStart.optionPanel != (UnityEngine.Object) null)
    {
      // If sound is off, the source is not played and music.SetAll is called with the "music" key
      // instead; the fx setting is checked on its own.
      if (Utils.GetSound())
        this.source.Play();
      else
        music.SetAll(true, "music", true);
      if (!Utils.GetFx())
        music.SetAll(true, "fx", true);
    }
  }

  private void OnEnable()
  {
    if ((UnityEngine.Object) this.source != (UnityEngine.Object) null && (UnityEngine.Object) GameStart.optionPanel != (UnityEngine.Object) null)
    {
      if (Utils.GetSound())
        this.source.Play();
      else
        music.SetAll(true, "music", true);
      if (!Utils.GetFx())
        music.SetAll(true, "fx", true);
    }
  }
}
