using System.Collections.Generic;
using System.Linq;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Veldetro.Core.Grading.Gradings;
using Veldetro.Core.Skills.Levels;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Components.Skills {
/// <summary>
/// Picks the skill level ("skillDropdown", the part's allowed levels) and the speed ("speedDropdown":
/// wait for me, or a percentage of the tempo); either change reports both. A new level starts at its
/// own speed.
/// </summary>
public class SkillLevelSelector : TuneUiController {
	private static readonly int[] Speeds = { 0, 50, 60, 70, 80, 90, 100 };
	private readonly DropdownField _skill;
	private readonly DropdownField _speed;
	private readonly List<SkillLevel> _levels;
	private readonly ushort _bpm;
	public readonly UnityEvent<SkillLevel, int> OnSkillSpeedChange = new UnityEvent<SkillLevel, int>();

	public SkillLevelSelector(IZContext context, VisualElement root, SkillLevel skill, ushort bpm, SkillLevel[] levels) : base(context, root) {
		_bpm = bpm;
		_levels = levels.Distinct().ToList();
		_skill = Q<DropdownField>("skillDropdown");
		_speed = Q<DropdownField>("speedDropdown");
		_skill.choices = _levels.Select(l => l.ToString()).ToList();
		_speed.choices = Speeds.Select(SpeedName).ToList();
		_skill.SetValueWithoutNotify(skill.ToString());
		_speed.SetValueWithoutNotify(SpeedName(new GradingOptions().WithSkillLevel(skill).Speed));
		_skill.RegisterValueChangedCallback(OnSkillChanged);
		_speed.RegisterValueChangedCallback(OnSpeedChanged);
	}

	/// <summary>
	/// E.g. "80% (96 bpm)" at 120 bpm; 0 is "Wait for me".
	/// </summary>
	private string SpeedName(int speed) => speed <= 0 ? "Wait for me" : $"{speed}% ({_bpm * speed / 100} bpm)";

	private SkillLevel Skill => _levels[_skill.index];
	private int Speed => Speeds[_speed.index];

	private void OnSkillChanged(ChangeEvent<string> evt) {
		_speed.SetValueWithoutNotify(SpeedName(new GradingOptions().WithSkillLevel(Skill).Speed));
		OnSkillSpeedChange.Invoke(Skill, Speed);
	}

	private void OnSpeedChanged(ChangeEvent<string> evt) => OnSkillSpeedChange.Invoke(Skill, Speed);

	public override void Dispose() {
		_skill.UnregisterValueChangedCallback(OnSkillChanged);
		_speed.UnregisterValueChangedCallback(OnSpeedChanged);
		base.Dispose();
	}
}
}
