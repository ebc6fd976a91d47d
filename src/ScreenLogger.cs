/*
 * Shows log messages on screen as copies of a hidden Text prototype, each tinted and prefixed by
 * level and followed by the current stack trace. The static Log call forwards to the component set
 * in Awake and does nothing when there is none. Only the newest 25 entries are kept, and older
 * ones are destroyed first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenLogger : MonoBehaviour
{
	private const int MaxLogFields = 25;

	private List<Text> m_LogFields = new List<Text>();
	[SerializeField] private Text m_TextFieldPrototype;

	public enum Level
	{
		Info,
		Debug,
		Warning,
		Error
	}

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the last ScreenLogger to wake receives the messages.
	/// </summary>
	private static ScreenLogger Instance { get; set; }

	public static void Log(string message, Level logLevel)
	{
		if (Instance != null)
		{
			Instance.SpawnLog(message, logLevel);
		}
	}

	private void Awake()
	{
		Instance = this;
		// The prototype is hidden so that only its copies show as log lines.
		m_TextFieldPrototype.gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		Instance = null;
	}

	private void SpawnLog(string message, Level logLevel)
	{
		// The copy goes under the prototype's parent, so any layout group there stacks the lines.
		Text spawnedLog = Object.Instantiate(m_TextFieldPrototype, m_TextFieldPrototype.transform.parent);
		spawnedLog.text = $"{PrefixFor(logLevel)}{message} | Stack: {StackTraceUtility.ExtractStackTrace()}";
		spawnedLog.color = GetColorFor(logLevel);
		spawnedLog.gameObject.SetActive(true);
		m_LogFields.Add(spawnedLog);
		// The oldest entries are trimmed first: the 26th log destroys the first line, leaving 25.
		while (m_LogFields.Count > MaxLogFields)
		{
			Object.Destroy(m_LogFields[0].gameObject);
			m_LogFields.RemoveAt(0);
		}
	}

	private Color GetColorFor(Level logLevel)
	{
		// White is the fallback for a value outside the four levels.
		Color color = Color.white;
		switch (logLevel)
		{
			case Level.Info:
				color = Color.green;
				break;
			case Level.Debug:
				color = Color.white;
				break;
			case Level.Warning:
				color = Color.yellow;
				break;
			case Level.Error:
				color = Color.red;
				break;
		}
		return color;
	}

	private string PrefixFor(Level logLevel)
	{
		// An unknown level gets no prefix.
		string prefix = string.Empty;
		switch (logLevel)
		{
			case Level.Info:
				prefix = "[I] ";
				break;
			case Level.Debug:
				prefix = "[D] ";
				break;
			case Level.Warning:
				prefix = "[W] ";
				break;
			case Level.Error:
				prefix = "[E] ";
				break;
		}
		return prefix;
	}
}
