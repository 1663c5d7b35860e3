/*
 * On click, checks the label's key code and sends it to the server as a key request.
 */
using System;
using UnityEngine;

public class SendCDK : MonoBehaviour
{
	public UILabel cdkLab;

	private void OnClick ()
	{
		// Trim makes whitespace-only input count as empty, so it is rejected too.
		if (cdkLab.text.Trim () == string.Empty || cdkLab.text.Trim () == NoteDB.GetNote(10275).text) {
			MainStart.ShowError (ServerCodeDB.GetCodeInfo(98));
			return;
		}
		MainStart.manager.SendProtocol (new gnet.RequestCDKey (cdkLab.text));
	}
}
