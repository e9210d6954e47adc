/*
 * Plain record of one named row with no logic. It holds a last-year figure, twelve monthly figures
 * and thirty-one daily figures, plus an ID and creation time.
 */
using System;

namespace MESClassLibrary.EFModel
{
	public class tb_Report_FiveScreen_20191014
	{
		public string ID { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// All figures are decimal?, so a missing value is null, not 0, and lifted arithmetic
		/// spreads it. With Jan = 5 and Feb = null, Jan + Feb is null, so totals need ?? 0 or a
		/// null-skipping Sum.
		/// </summary>
		public decimal? LastYear { get; set; }
		public decimal? Jan { get; set; }
		public decimal? Feb { get; set; }
		public decimal? Mar { get; set; }
		public decimal? Apr { get; set; }
		public decimal? May { get; set; }
		public decimal? Jun { get; set; }
		public decimal? Jul { get; set; }
		public decimal? Aug { get; set; }
		public decimal? Sept { get; set; }
		public decimal? Oct { get; set; }
		public decimal? Nov { get; set; }
		public decimal? Dec { get; set; }
		public decimal? day1 { get; set; }
		public decimal? day2 { get; set; }
		public decimal? day3 { get; set; }
		public decimal? day4 { get; set; }
		public decimal? day5 { get; set; }
		public decimal? day6 { get; set; }
		public decimal? day7 { get; set; }
		public decimal? day8 { get; set; }
		public decimal? day9 { get; set; }
		public decimal? day10 { get; set; }
		public decimal? day11 { get; set; }
		public decimal? day12 { get; set; }
		public decimal? day13 { get; set; }
		public decimal? day14 { get; set; }
		public decimal? day15 { get; set; }
		public decimal? day16 { get; set; }
		public decimal? day17 { get; set; }
		public decimal? day18 { get; set; }
		public decimal? day19 { get; set; }
		public decimal? day20 { get; set; }
		public decimal? day21 { get; set; }
		public decimal? day22 { get; set; }
		public decimal? day23 { get; set; }
		public decimal? day24 { get; set; }
		public decimal? day25 { get; set; }
		public decimal? day26 { get; set; }
		public decimal? day27 { get; set; }
		public decimal? day28 { get; set; }
		/// <summary>
		/// day29 to day31 are always declared. Nothing here ties them to the month's length, so
		/// they stay null unless set.
		/// </summary>
		public decimal? day29 { get; set; }
		public decimal? day30 { get; set; }
		public decimal? day31 { get; set; }
		public DateTime? CreateTime { get; set; }
	}
}
