// Test helper: starts the game in the host with a fresh save folder, as a player would.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public class Play
	{
		public readonly StringWriter Output = new StringWriter();
		public readonly Host Host;
		public readonly string DataDir;

		/// <summary>
		/// Without a given folder each Play gets a new temp save folder; passing an earlier Play's
		/// DataDir restarts on that save. The engine and random seed are reset before the host
		/// starts, so every start is repeatable.
		/// </summary>
		public Play(string dataDir = null, bool offline = false)
		{
			DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
			// Setting null removes the variable, so an online Play is not left offline by an
			// earlier offline one.
			Environment.SetEnvironmentVariable("GAME_OFFLINE", offline ? "1" : null);
			EngineLoop.Reset();
			UnityEngine.Random.InitState(0);
			GameConstants_CaltaVo.LocalGameDataPath = Application.persistentDataPath + "/GameData.dat";
			Host = new Host(Output);
			Host.Start();
		}

		public Play Do(params string[] lines)
		{
			foreach (string line in lines) Host.Execute(line);
			return this;
		}

		public string Text { get { return Output.ToString(); } }
	}
}
