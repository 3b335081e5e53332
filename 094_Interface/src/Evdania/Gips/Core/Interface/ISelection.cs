/*
 * Declares three user-driven selections: a generic list of BusinessEntity objects, a single
 * KnotenDO, or a single RohrDO.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;

namespace Evdania.Gips.Core.Interface
{
    public interface ISelection
    {
        /// <summary>
        /// The message and the match predicate are optional and default to null.
        /// </summary>
        List<T> GetObjectsByUser<T>(bool immediateReturn, string message = null, Predicate<T> match = null) where T : BusinessEntity;
        KnotenDO GetKnotenByUser(string message);
        RohrDO GetHaltungByUser(string message, bool nurHaltung = true);
    }
}
