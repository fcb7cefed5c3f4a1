/*
 * Holds the state of one timed event (id, texts, prize stairs, score, claimed progress and end
 * time) in the static Alert class, and SerializeAlert moves that state to and from a binary
 * stream. Saving copies the statics with getFromStatic and then calls writeTo; loading calls
 * readFrom and then setToStatic. writeTo and readFrom must keep the same field order, because the
 * stream carries no names or tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class Alert
{
	public static string name = string.Empty;
	public static string description = string.Empty;

	/// <summary>
	/// Prize stairs keyed by stair index; the claim check reads key prev_index_stair + 1, so keys
	/// run 0, 1, 2 in claim order.
	/// </summary>
	public static Dictionary<int, Prize> stairs;

	/// <summary>
	/// Index of the last claimed stair; -1 means none claimed, so the first stair checked is key 0.
	/// </summary>
	public static int prev_index_stair = -1;

	/// <summary>
	/// Event length in seconds counted from now_relative_seconds; the end moment is their sum.
	/// </summary>
	public static double time_end = -1;

	public static double now_relative_seconds = -1;

	public static int id = -1;

	public static int scores = 0;

	public static bool is_first_upd = true;

	public static int prize_count = 0;
}

[Serializable]
public class SerializeAlert {
	private int scores = 0;
	private int prize_count = 0;
	
	private Dictionary<int, Prize> s_stairs;
	
	private string s_name = string.Empty;
	private string s_description = string.Empty;
	
	private int s_prev_index_stair = -1;
	
	private double time_end = -1;
	
	private int id = -1;
	
	private double now_relative_seconds = -1;

	private bool is_first_upd = true;

    //serialize
	public void getFromStatic() {
        s_name = Alert.name;
        s_description = Alert.description;
        // The dictionary reference is shared, not copied, so later changes to Alert.stairs show
        // here until writeTo runs.
        s_stairs = Alert.stairs;
        s_prev_index_stair = Alert.prev_index_stair;
        time_end = Alert.time_end;
        id = Alert.id;
        now_relative_seconds = Alert.now_relative_seconds;
        scores = Alert.scores;
		is_first_upd = Alert.is_first_upd;
		prize_count = Alert.prize_count;
	}

    //deserialize
	public void setToStatic() {
        Alert.name = s_name;
        Alert.description = s_description;
        Alert.stairs = s_stairs;
        Alert.prev_index_stair = s_prev_index_stair;
        Alert.time_end = time_end;
        Alert.id = id;
        Alert.now_relative_seconds = now_relative_seconds;
        Alert.scores = scores;
		Alert.is_first_upd = is_first_upd;
		Alert.prize_count = prize_count;
	}

	public void writeTo(BinaryWriter writer) {
		writer.Write(scores);
		writer.Write(prize_count);
		writeString(writer, s_name);
		writeString(writer, s_description);
		writer.Write(s_prev_index_stair);
		writer.Write(time_end);
		writer.Write(id);
		writer.Write(now_relative_seconds);
		writer.Write(is_first_upd);
		// A count of -1 marks a null dictionary so readFrom restores null rather than an empty
		// one.
		writer.Write(s_stairs == null ? -1 : s_stairs.Count);
		if (s_stairs != null) {
			foreach (KeyValuePair<int, Prize> kvp in s_stairs) {
				writer.Write(kvp.Key);
				// Per-entry presence flag: a null prize writes only its key and false.
				writer.Write(kvp.Value != null);
				if (kvp.Value != null) {
					writer.Write(kvp.Value.id);
					writer.Write(kvp.Value.cost_scores);
					writeString(writer, kvp.Value.name);
					writeString(writer, kvp.Value.path);
					writer.Write(kvp.Value.count);
				}
			}
		}
	}

	public void readFrom(BinaryReader reader) {
		scores = reader.ReadInt32();
		prize_count = reader.ReadInt32();
		s_name = readString(reader);
		s_description = readString(reader);
		s_prev_index_stair = reader.ReadInt32();
		time_end = reader.ReadDouble();
		id = reader.ReadInt32();
		now_relative_seconds = reader.ReadDouble();
		is_first_upd = reader.ReadBoolean();
		int count = reader.ReadInt32();
		// Reset first so that a count of -1 leaves stairs null.
		s_stairs = null;
		if (count >= 0) {
			s_stairs = new Dictionary<int, Prize>();
			for (int i = 0; i < count; i++) {
				int key = reader.ReadInt32();
				Prize p = null;
				if (reader.ReadBoolean()) {
					p = new Prize();
					p.id = reader.ReadInt32();
					p.cost_scores = reader.ReadInt32();
					p.name = readString(reader);
					p.path = readString(reader);
					p.count = reader.ReadInt32();
				}
				// Indexer assignment, so a repeated key in the stream keeps the last value instead
				// of throwing.
				s_stairs[key] = p;
			}
		}
	}

	/// <summary>
	/// A leading presence bool lets null strings round-trip: null writes only false, and readString
	/// returns null for it.
	/// </summary>
	private static void writeString(BinaryWriter writer, string value) {
		writer.Write(value != null);
		if (value != null) {
			writer.Write(value);
		}
	}

	private static string readString(BinaryReader reader) {
		if (reader.ReadBoolean()) {
			return reader.ReadString();
		}
		return null;
	}
}
