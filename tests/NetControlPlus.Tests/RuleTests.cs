/*
 * Checks SplitCall's sort order and the bytes of a Regulars.txt entry, then the lists MainForm
 * builds from a regulars file, which needs a form started through Net.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace NetControlPlus.Tests {
	public class RuleTests {
		[Fact]
		public void CallsSortByCountryAreaPrefixAndSuffix() {
			string[] calls = { "VE3AAA/P", "VE3AAA", "W1XYZ/4", "2E0ABC", "N2XX", "W1ABC", "K1ØAB/1Ø", "K1ABC", "W1AB/Ø", "KØAA", "K1ABB" };
			List<SplitCall> sorted = calls.Select(c => new SplitCall(c, "", "")).ToList();
			sorted.Sort();
			// A /digit suffix moves a call to that area, so W1AB/Ø follows KØAA; within an area,
			// ABB before ABC counts before K before W.
			Assert.Equal(new[] { "KØAA", "W1AB/Ø", "K1ABB", "K1ABC", "W1ABC", "N2XX", "W1XYZ/4", "K1ØAB/1Ø", "2E0ABC", "VE3AAA", "VE3AAA/P" },
					sorted.Select(s => s.Call));
			Assert.Equal(0, sorted[0].CompareTo(new SplitCall("KØAA", "", "")));
		}

		[Fact]
		public void EntryIsWrittenOneByteACharWithZeroesSlashedOnRequest() {
			Encoding latin1 = Encoding.GetEncoding(28591);
			SplitCall call = new SplitCall("K0AA", "José", "net ops");
			// Latin-1 gives one byte each for é and Ø; true slashes the zero.
			Assert.Equal(latin1.GetBytes("KØAA,José,net ops" + Environment.NewLine), call.MakeEntry(true));
			Assert.Equal(latin1.GetBytes("K0AA,José,net ops" + Environment.NewLine), call.MakeEntry(false));
		}

		[Fact]
		public void RegularsLinesGiveCallNameAndNotesAndARepeatedCallKeepsItsFirstLine() {
			// Names are trimmed, notes keep their commas, and k3cc repeats K3CC, so only Cy's line
			// counts.
			using (Net n = new Net("K1AA", "K2BB, Bo ", "K3CC,Cy,net ops, Tue", "k3cc,Dup")) {
				Assert.Equal(new[] { "K1AA", "K2BB", "K3CC" }, n.Form.CallList);
				Assert.Equal(new[] { "", "Bo", "Cy" }, n.Form.NameList);
				Assert.Equal(new[] { "", "", "net ops, Tue" }, n.Form.PermNotesList);
			}
		}
	}
}
