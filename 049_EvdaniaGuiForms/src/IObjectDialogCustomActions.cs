/*
 * Declares hooks an object dialog routes through. A factory creates optional custom actions, which
 * are notified when a user interaction on a property starts and ends. They can also start an
 * assignment of a BusinessEntity subtype, optionally with a message, or start picking a
 * coordinate, each reporting back through a callback.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    public delegate BusinessEntity SelectRefObjectToOpen(BusinessEntity entity);

    public interface IObjectDialogCustomActionsFactory
    {
        IObjektDialogCustomActions? Create();
    }

    public interface IObjektDialogCustomActions
    {
        bool UserInteractionStarted(object objekt, string propertyName);
        void UserInteractionEnded(object objekt, string propertyName, string actionDescription);
        void StartAssignment<T>(Action<T> assignmentAction) where T : BusinessEntity;
        void StartAssignment<T>(Action<T> assignmentAction, string message) where T : BusinessEntity;
        void StartPickingCoordinate(Action<double, double> coordinatesAction, string objectDescription);
    }
}
