/*
 * Shows a timed popup for each achievement event. Start subscribes to achievement events, hides
 * the panel and adds it to the object pool. Each event fills the icon and title from the stored
 * achievement data, plays the in-animation, logs completion, and schedules the out-animation three
 * seconds later.
 */
using System;
using UnityEngine;

public class BoxingUIAchievement : Jalrinor.Cs.SingletonScript<BoxingUIAchievement> {
	// **********
	public GameObject achievementPanel;//	图片-成就
	public UISprite icon;//	图片-成就图标
	public UILabel title;//	标签-成就标题
	// **********
	public BoxingUIAchievement() {}

	void Start () {
		// 注册成就事件
		Jalrinor.Events.EventManager.GetInstance().Register<Jalrinor.Achievements.AbsAchievementEvent>(OnAchievementEvent);
		achievementPanel.SetActiveRecursively(false);
		GameObjectPool.GetInstance().Add(achievementPanel);
	}

	void OnDestroy() {
		// Unregistering keeps the event manager from calling into a destroyed object.
		Jalrinor.Events.EventManager.GetInstance().Unregister<Jalrinor.Achievements.AbsAchievementEvent>(OnAchievementEvent);
	}

	void OnAchievementEvent(Jalrinor.Achievements.AbsAchievementEvent achievement) {
		try {
			// The cast throws for events that are not boxing achievements, so the catch logs the
			// key and no popup is shown.
			var data = BoxingSqlite.GetInstance().GetAchievement((Jalrinor.Boxing.Achievements.BoxingAchievementEvent)achievement);
			icon.atlas =NGUIRes.GetAtlas (data.Icon);
			icon.spriteName = NGUIRes.GetSpriteName(data.Icon);
			title.text = data.Name;
			Show();

			// 3秒后消失
			Handler.GetInstance().HandleDelay(message => Hide(), 3f);
			FlurryLogger.Achievement_Complete(BoxingPref.InstalledDay(), data.Name);
		} catch(Exception) {
			if(achievement != null)
				Dev.Log.E("achievement error:" + achievement.GetKey());
		}
	}

	// 展示
	void Show() {
		BoxingUIEpic.RunUICommand(achievementPanel, "pub_achieveIn", state => {
			// The panel becomes active only when the in-command begins.
			if(state != UICommandState.Begin) return;
			achievementPanel.SetActiveRecursively(true);
			// 播放音效
			SoundManager.GetInstance().PlayEffect("fx_achivement_pop");
		});
	}

	// 隐藏
	void Hide() {
		BoxingUIEpic.RunUICommand(achievementPanel, "pub_achieveOut", state => {
			// Deactivating only at End lets the out-animation play visibly first.
			if(state != UICommandState.End) return;
			achievementPanel.SetActiveRecursively(false);
		});
	}
}
