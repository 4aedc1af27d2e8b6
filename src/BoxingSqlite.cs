/*
 * Singleton access to the game's SQLite database. The connection opens on first use and seeds a
 * new file from a SQL resource. Coins and bucks are kept in the Player table. Achievements are
 * read by the event's key.
 */
using System.Collections.Generic;
using System.IO;
using Jalrinor.Excel.Json;
using Jalrinor.Res;
using SQLite;
using UnityEngine;

/// <summary>
/// 游戏数据库，首次打开时由Resources中的种子SQL建立
/// </summary>
public class BoxingSqlite
{
    private static BoxingSqlite sInstance;
    private SQLiteConnection connection;

    public static BoxingSqlite GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new BoxingSqlite();
        }
        return sInstance;
    }

    private SQLiteConnection Connection()
    {
        if (connection == null)
        {
            string path = Path.Combine(Application.persistentDataPath, "boxing.db");
            // Checked before opening, because opening creates the file. A database that already
            // exists is never reseeded, even after CloseConnection.
            bool seed = !File.Exists(path);
            connection = new SQLiteConnection(path);
            if (seed)
            {
                // The seed is split at each semicolon, and blank pieces, such as the one after the
                // last statement, are skipped.
                foreach (string sql in ResManager.Load<TextAsset>("Data/seed").text.Split(';'))
                {
                    if (sql.Trim() != "")
                    {
                        connection.Execute(sql);
                    }
                }
            }
        }
        return connection;
    }

    public List<T> SelectAll<T>() where T : new()
    {
        return Connection().Table<T>().ToList();
    }

    public Achievements GetAchievement(Jalrinor.Boxing.Achievements.BoxingAchievementEvent achievementEvent)
    {
        // Takes the first matching row, and a key with no row throws.
        return Connection().Query<Achievements>("select * from Achievements where Key = ?", achievementEvent.GetKey())[0];
    }

    public void IncreaseCoins(int count)
    {
        // Updates every Player row, while the getters read the first row's value.
        Connection().Execute("update Player set Coins = Coins + ?", count);
    }

    public void IncreaseBucks(int count)
    {
        Connection().Execute("update Player set Bucks = Bucks + ?", count);
    }

    public int GetCoins()
    {
        return Connection().ExecuteScalar<int>("select Coins from Player");
    }

    public int GetBucks()
    {
        return Connection().ExecuteScalar<int>("select Bucks from Player");
    }

    public void CloseConnection()
    {
        if (connection != null)
        {
            connection.Close();
            // Cleared so that the next call opens a new connection.
            connection = null;
        }
    }
}
