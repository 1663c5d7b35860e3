/*
 * Puts the note text for id into this object's UILabel once notes are loaded. This happens at once
 * when LoadNoteEnd is set or no "LoadNoteEvent" object exists, and otherwise later through that
 * object's listener.
 */
using UnityEngine;

public class LoadNoteText : MonoBehaviour {

	public int id;

	public Callback callBack;
	
	public void Start()
	{
		if (LoadNoteEventListener.LoadNoteEnd) 
		{
			onLoadEnd();
		}
		else
		{
			GameObject go = GameObject.Find("LoadNoteEvent");
			if(null != go)
			{
				LoadNoteEventListener listener = go.GetComponent<LoadNoteEventListener>();
				listener.onLoadEnd += onLoadEnd;
				
			}
			else
			{
				onLoadEnd ();
			}
		}
		
	}
	
	
	
	private void onLoadEnd()
	{
		
		Note note = NoteDB.GetNote (id);
		
		if (note != null && id != 0) 
		{
			GetComponent<UILabel> () .text = NoteDB.GetNote (id).text;
			
			if(null != callBack)
			{
				callBack();
			}
		}
		else
		{
			Debug.LogError ("NoteDB.GetNote (id) id = " + id);
		}
	}
}
