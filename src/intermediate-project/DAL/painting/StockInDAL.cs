/*
 * Runs fixed SQL text queries through SqlHelper on the connection from GetConnSting and returns
 * the first table of each result. SearchInfoA, SearchInfoBByA and SearchDetailA always send one
 * stored query. SearchInfoB, SearchInfoAByB and SearchDetailB pick their query by the time-of-day
 * window the current clock falls in. The class holds no state, so calls are independent and can
 * come in any order. Every method catches any exception, logs it with LogErrBLL and returns null,
 * so callers must check for null before reading rows.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MESClassLibrary.DAL.painting
{
    public class StockInDAL
    {
        /// <summary>
        /// NoInlining keeps each method as its own frame, so MethodBase.GetCurrentMethod in the
        /// catch block names this method in the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchInfoA()
        {
            try
            {
                string commandText = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(57820);
                // Only Tables[0] is returned; any further result sets from the query are dropped.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, commandText).Tables[0];
            }
            catch (Exception ex)
            {
                // The full exception text and the method are logged, and null is returned in place
                // of a table.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchInfoB()
        {
            try
            {
                // If the clock falls in no window below, this empty string is what gets sent as
                // the command text.
                string text = "";
                // Each bound is today's short date joined to a stored time string and parsed in
                // the current culture. Both comparisons are strict, so at the exact bound instants
                // neither side matches.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(61222)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6802)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(61244);
                }
                // This check runs after the first one, so if both windows matched, this query
                // would replace the first.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6780)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(64822)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(64844);
                }
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, text).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchInfoAByB()
        {
            try
            {
                string text = "";
                // Unlike SearchInfoB, the upper bound here uses <=, so the exact end instant still
                // selects the first query.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(61222)) && System.DateTime.Now <= System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6802)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(68456);
                }
                // This uses the same bounds as SearchInfoB's second window but selects a different
                // stored query.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6780)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(64822)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(72034);
                }
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, text).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchInfoBByA()
        {
            try
            {
                // This is a single query with no time check, so the result does not depend on the
                // clock.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(75678)).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchDetailA()
        {
            try
            {
                string commandText = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(79290);
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, commandText).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable SearchDetailB()
        {
            try
            {
                string text = "";
                // The first two windows use the same bounds as SearchInfoB. A third window is
                // added below.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(61222)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6802)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(87514);
                }
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(6780)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(64822)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(95738);
                }
                // The third window runs from the second window's upper bound to the first window's
                // lower bound. Later matches overwrite earlier ones.
                if (System.DateTime.Now > System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(64822)) && System.DateTime.Now < System.DateTime.Parse(System.DateTime.Now.ToShortDateString() + qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(61222)))
                {
                    text = qCp7CSfkT1y9N998bE.qVEYhVWYSab8H4EaOf.RniOQf52i3(103994);
                }
                // Whichever window matched last decides the command. If none matched, the command
                // is the empty string.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, text).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}
