using System.Collections.Generic;
using UnityEngine;
using System.Text;
using UnityEngine.UI;

public class LootJournal : MonoBehaviour {

	public float baseTime = 5f;
	
	private List<LootMessage> _messages;
	
	public List<LootMessage> messages{
		get{
			if (_messages == null){
				_messages = new List<LootMessage>();
			}
			return _messages;
		}
	}
	
	private Text _text;
	
	public Text text{
		get{
			if (_text == null){
				_text = GetComponentInChildren<Text>();
			}
			return _text;
		}
	}
	
	public float slowUpdateRate = 1f;
	
	/// <summary>
	/// Runs when the journal first turns active, before a message that turns it on is added, so the
	/// list is empty and the loop below never runs; the first tick is one slowUpdateRate after that.
	/// </summary>
	private void Awake(){
		if (messages.Count > 0){
			messages.Clear();
		}
		foreach(LootMessage message in messages){
			message.time = baseTime;
		}
		InvokeRepeating("SlowUpdate",slowUpdateRate,slowUpdateRate);
	}
	
	private void SlowUpdate(){
		if (gameObject.activeInHierarchy){
			StringBuilder str = new StringBuilder();
			for (int i = 0; i < messages.Count; i++){
				// Each tick takes slowUpdateRate seconds off, so with baseTime 5 and rate 1 a
				// message shows for about four ticks.
				messages[i].time -= slowUpdateRate;
				if(messages[i].time > 0){
					str.AppendLine(messages[i].text);
				}else{
					// Step the index back after removal so the next element, shifted into slot i,
					// is not skipped.
					messages.RemoveAt(i);
					i--;
				}
			}
			if (messages.Count > 0){
				text.text = str.ToString();
			}else{
				// With no messages left the panel clears and deactivates itself; the SlowUpdate
				// calls that follow do nothing until it is active again.
				Hide();
			}
		}
	}
	
	public void Hide(){
		messages.Clear();
		gameObject.SetActive(false);
	}
	
	public void AddText(string str, bool on){
		gameObject.SetActive(on);
		AddText(str);
	}
	
	public void AddText(string str){
		messages.Add(new LootMessage(str,baseTime));
		// Refresh at once so the new line shows without waiting for the next tick.
		SlowUpdate();
	}
	
}

public class LootMessage{
	public string text;
	public float time;
	public LootMessage(){}
	public LootMessage(string txt, float tm){
		text = txt;
		time = tm;
	}
}
