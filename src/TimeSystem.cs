/*
 * Keeps a 24-hour game clock that advances by speed hours per second, counts a day at each wrap
 * and publishes a smoothed night factor to shaders as _Night. Static accessors work through the
 * single instance set in Awake, which starts the clock at 6. Values are stored through
 * SecurePrefs, and save writes nothing until load has run once.
 */
using UnityEngine;

public class TimeSystem : SaveLoad {
    public float speed;
    private float time;
    private float night;
    private static TimeSystem instance;
    private int day;
    private bool loaded;

    void Awake() {
        instance = this;
        time = 6;
    }

    public override void Update () {
        base.Update();

        // Counts a day when the step passes 24; with time 23.9 and a step of 0.2 the sum is 24.1,
        // day increments and Repeat leaves 0.1.
        if (time + speed * Time.deltaTime > 24) day++;
        time = Mathf.Repeat(time + speed * Time.deltaTime, 24);

        Shader.SetGlobalFloat("_Night", night);
    }

    void FixedUpdate() {
        // Each fixed step moves night a tenth of the way toward 1 at night or 0 by day, so the
        // shader value fades instead of switching.
        night += ((isNight() ? 1 : 0) - night) / 10;
    }

    public static float getTime() {
        return instance.time;
    }

    public static int getDay() {
        return instance.day;
    }

    public static float getTimeFactor() {
        return instance.time / 24;
    }

    public static bool isNight() {
        // Night is before 5:00 or after 19:00.
        return instance.time < 5 || instance.time > 19;
    }

    /// <summary>
    /// Takes minutes, not hours; 125 gives "2:05".
    /// </summary>
    public static string getFormatedTime(int minutes) {
        int hour = minutes / 60;
        int minute = minutes % 60;

        return hour + ":" + minute.ToString("00");
    }

    public static void setToDay() {
        instance.time = 6;
    }

    public static void setToNight() {
        instance.time = 20;
    }

    public override void save() {
        if (!loaded) return;
        SecurePrefs.instance.set("time", time, false, false);
        SecurePrefs.instance.set("day", day, false, false);
    }

    public override void load() {
        time = SecurePrefs.instance.getFloat("time", time, false, false);
        day = SecurePrefs.instance.getInt("day", day, false, false);
        loaded = true;
    }
}
