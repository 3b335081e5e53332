/*
 * Carries an entity and its Type together as one object.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt
{
    public class ShapeTag
    {
        public Type EntityType;
        public EvdaniaObjektDO Entity;
    }
}
