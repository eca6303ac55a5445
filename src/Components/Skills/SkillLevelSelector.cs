using System;
using System.Linq;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills.Levels;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Skills {
/// <summary>
/// Picks the level and speed of the next attempt: the part's intro levels and the levels up to
/// virtuoso, and the speed as a percent of the tempo (or waiting for the player). A new level
/// takes its own speed.
/// </summary>
public class SkillLevelSelector : TuneUiController {
	private static readonly int[] Speeds = { 0, 40, 50, 60, 70, 80, 90, 100 };
	private readonly SkillLevel[] _levels;
	private readonly DropdownField _level = new() { name = "level" };
	private readonly DropdownField _speed = new() { name = "speed" };

	public UnityEvent<SkillLevel, int> OnSkillSpeedChange { get; } = new();

	public SkillLevelSelector(IZContext context, VisualElement root, SkillLevel skill, ushort bpm, SkillLevel[] introLevels) : base(context, root) {
		_levels = introLevels.Concat(Enumerable.Range(0, (int)SkillLevel.Virtuoso + 1).Select(l => (SkillLevel)l)).Distinct().ToArray();
		_level.choices = _levels.Select(l => StringUtils.ToProperTitle(l)).ToList();
		_speed.choices = Speeds.Select(s => s == 0 ? "Wait for me" : $"{s}% ({bpm * s / 100} bpm)").ToList();
		_level.index = Math.Max(0, Array.IndexOf(_levels, skill));
		_speed.index = Math.Max(0, Array.IndexOf(Speeds, SpeedOf(skill)));
		Root.RemoveAllChildren();
		Root.Add(_level);
		Root.Add(_speed);
		_level.RegisterValueChangedCallback(OnLevel);
		_speed.RegisterValueChangedCallback(OnSpeed);
	}

	private static int SpeedOf(SkillLevel level) => new GradingOptions().WithSkillLevel(level).Speed;

	private void OnLevel(ChangeEvent<string> e) {
		_speed.SetValueWithoutNotify(_speed.choices[Math.Max(0, Array.IndexOf(Speeds, SpeedOf(_levels[_level.index])))]);
		OnSkillSpeedChange.Invoke(_levels[_level.index], SpeedOf(_levels[_level.index]));
	}

	private void OnSpeed(ChangeEvent<string> e) => OnSkillSpeedChange.Invoke(_levels[_level.index], Speeds[_speed.index]);

	public override void Dispose() {
		_level.UnregisterValueChangedCallback(OnLevel);
		_speed.UnregisterValueChangedCallback(OnSpeed);
		base.Dispose();
	}
}
}
