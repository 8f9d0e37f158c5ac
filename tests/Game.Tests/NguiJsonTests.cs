/*
 * Checks the helpers that UI and data code rely on: JSONObject field reads, the localization CSV
 * parser, grid layout, click routing and toggle groups. Tests that create GameObjects reset the
 * engine first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NguiJsonTests
{
	[Fact]
	public void GetFieldLeavesValueOnMissingKeyAndReadsNumbersSentAsText()
	{
		JSONObject json = JSONObject.Create("{\"1\":\"42\",\"2\":7,\"3\":1,\"4\":[{\"5\":9}],\"6\":\"x\"}", -2);
		int iValue = -1;
		long lValue = -1;
		bool bValue = false;
		string strValue = "keep";
		// A missing key returns false and leaves the ref value unchanged. So does key "6", whose
		// "x" is not a number, so iValue stays -1.
		Assert.False(json.GetField(ref iValue, "99"));
		Assert.False(json.GetField(ref strValue, "99"));
		Assert.False(json.GetField(ref iValue, "6"));
		Assert.Equal(-1, iValue);
		Assert.Equal("keep", strValue);
		// "42" is sent as text yet is read as the long 42. Key "3" with value 1 reads as true.
		Assert.True(json.GetField(ref lValue, "1"));
		Assert.Equal(42L, lValue);
		json.GetField(ref iValue, "2");
		json.GetField(ref bValue, "3");
		Assert.Equal(7, iValue);
		Assert.True(bValue);
		Assert.Null(json.GetField("99"));
		JSONObject arr = json.GetField("4");
		Assert.Equal(1, arr.Count);
		arr[0].GetField(ref iValue, "5");
		Assert.Equal(9, iValue);
		// Text that is not JSON gives a null JSONObject rather than an exception.
		Assert.True(JSONObject.Create("not json").IsNull);
	}

	[Fact]
	public void LocalizationReadsQuotedCsvValues()
	{
		// The header row is skipped. Both \r\n and \n end a row. A quoted value keeps its comma
		// and turns each doubled quote into one quote. A newline inside quotes is kept, and the
		// two characters backslash n in row D become a newline.
		Dictionary<string, string> dic = Localization.Parse("KEY,English\r\nA,Plain\r\n\"B\",\"One, two \"\"three\"\"\"\nC,\"Line\nbreak\"\nD,x\\ny\n");
		Assert.Equal(4, dic.Count);
		Assert.Equal("Plain", dic["A"]);
		Assert.Equal("One, two \"three\"", dic["B"]);
		Assert.Equal("Line\nbreak", dic["C"]);
		Assert.Equal("x\ny", dic["D"]);
	}

	[Fact]
	public void GridRepositionsActiveChildrenInCells()
	{
		Engine.Reset();
		UIGrid grid = new GameObject("Grid").AddComponent<UIGrid>();
		grid.maxPerLine = 2;
		grid.cellWidth = 100f;
		grid.cellHeight = 50f;
		Transform[] items = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			items[i] = new GameObject("Item" + i).transform;
			items[i].parent = grid.transform;
		}
		// The inactive Item1 is skipped. With two per line, Item0 and Item2 fill row 0 at x 0 and
		// x 100, and Item3 wraps to row 1 at y -50.
		items[1].gameObject.SetActive(false);
		grid.repositionNow = true;
		Engine.Step();
		Assert.Equal(new Vector3(0f, 0f, 0f), items[0].localPosition);
		Assert.Equal(new Vector3(100f, 0f, 0f), items[2].localPosition);
		Assert.Equal(new Vector3(0f, -50f, 0f), items[3].localPosition);
	}

	class ClickCounter : MonoBehaviour
	{
		public int iCount;
		void OnClick() { iCount++; }
	}

	[Fact]
	public void ClickReachesButtonAndScriptsOnlyWhenEnabledAndActive()
	{
		Engine.Reset();
		GameObject go = new GameObject("Button");
		UIButton button = go.AddComponent<UIButton>();
		ClickCounter counter = go.AddComponent<ClickCounter>();
		int iClicks = 0;
		// UIButton.current must be this button while its onClick runs. The script's OnClick on the
		// same object is also reached.
		button.onClick.Add(new EventDelegate(() => { Assert.Same(button, UIButton.current); iClicks++; }));
		Assert.True(NGUITools.Click(go));
		Assert.Equal(1, iClicks);
		Assert.Equal(1, counter.iCount);
		button.isEnabled = false;
		// A disabled button or an inactive object makes Click return false, and neither handler
		// runs.
		Assert.False(NGUITools.Click(go));
		button.isEnabled = true;
		go.SetActive(false);
		Assert.False(NGUITools.Click(go));
		Assert.Equal(1, iClicks);
		Assert.Equal(1, counter.iCount);
	}

	[Fact]
	public void ClickedToggleTurnsItsGroupOff()
	{
		Engine.Reset();
		UIToggle on = new GameObject("On").AddComponent<UIToggle>();
		UIToggle off = new GameObject("Off").AddComponent<UIToggle>();
		on.group = off.group = 3;
		on.value = true;
		// Both toggles share group 3. Turning one on turns the other off, and clicking a toggle
		// that is already on leaves it on.
		NGUITools.Click(off.gameObject);
		Assert.True(off.value);
		Assert.False(on.value);
		NGUITools.Click(off.gameObject);
		Assert.True(off.value);
	}
}
