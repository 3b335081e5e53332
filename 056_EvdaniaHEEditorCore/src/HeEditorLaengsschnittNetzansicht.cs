/*
 * Implements the longitudinal-section view interface over an EvdaniaSystem and answers link and
 * node lookups from its data objects. Most of the selection, grouping and settings members throw
 * NotSupportedException, so callers can use only the lookup methods, ShowLaengsschnitt and
 * CheckIsDbAvailable. ShowLaengsschnitt loads a GipsLaengsschnittDO by id and opens it in a
 * modeless WPF window. GetAllOtherLinksOfNode builds its list of link names either from one node
 * or from every KanteDO in the system.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Laengsschnitt.Export;
using static Evdania.Extran.Data.DataObjects.NetzansichtLSNode;

namespace Evdania.HE_Editor.Core;
[Obsolete("Diese Klasse ist derzeit ungenutzt und diente einmal der Entwicklung in FOG Pro. Mittlerweile gibt es dort eine eigene Implementierung. Möglicherweise wird sie noch zu Testzwecken benötigt ?")]
public class HeEditorLaengsschnittNetzansicht : IEvdaniaLaengsschnittNetzansicht
{
    /// <summary>
    /// Source for every lookup; set once in the constructor.
    /// </summary>
    private readonly EvdaniaSystem _evdaniaSystem;

    public HeEditorLaengsschnittNetzansicht(EvdaniaSystem evdaniaSystem)
    {
        _evdaniaSystem = evdaniaSystem;
    }
    public Form Hauptformular { get; }
    public HashSet<string> NetzansichtNodes { get; }

    public void NetzansichtClearSelection()
    {
        throw new NotSupportedException();
    }

    public string? DatenbankName { get; }
    public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
    {
        GipsLaengsschnittDO? laengsschnittEntity = _evdaniaSystem.GetById<GipsLaengsschnittDO>(id);
        LaengsschnittView laengsschnittView = new()
                                              {
                                                  DataContext =
                                                      new LaengsschnittViewModel(laengsschnittEntity!, EditorManager.Manager.Katalog)
                                              };

        // Needed so that the WPF window receives keyboard input when it is shown modeless from a
        // Windows Forms host.
        ElementHost.EnableModelessKeyboardInterop(laengsschnittView);
        laengsschnittView.Show();
    }

    public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Always reports the database as available; no check is made.
    /// </summary>
    public bool CheckIsDbAvailable()
    {
        return true;
    }

    public string GetSelectedNetzansichtNodeName()
    {
        throw new NotSupportedException();
    }
    
    public string GetSelectedNetzansichtLinkName()
    {
        throw new NotSupportedException();
    }
    /// <summary>
    /// Picking start and end nodes for a section is not supported and throws, whatever node is to
    /// be skipped.
    /// </summary>
    public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
    {
        throw new NotSupportedException();
    }

    public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
    {
        throw new NotSupportedException();
    }

    public void SelectLinksInNetzansicht(List<string> listeLinks)
    {
        throw new NotSupportedException();
    }

    public void DeSelectLinksInNetzansicht(List<string> listeLinks)
    {
        throw new NotSupportedException();
    }

    public void DeSelectAllLinksInNetzansicht()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Wraps the edge with the given name; a name with no match yields null instead of throwing.
    /// </summary>
    public IEvdaniaNetzansichtLSLink? GetNetzansichtLink(string linkName)
    {
        KanteDO? kante = _evdaniaSystem.GetByName<KanteDO>(linkName);

        if (kante != null)
        {
            return new NetzansichtLSLink(kante);
        }

        return null;
    }

    public IEvdaniaNetzansichtLSNode? GetNetzansichtNode(string nodeName)
    {
        KnotenDO? knoten = _evdaniaSystem.GetByName<KnotenDO>(nodeName);

        if (knoten != null)
        {
            return new NetzansichtLSNode(knoten);
        }
        return null;
    }

    /// <summary>
    /// With a node, returns the names of its links except the known one, e.g. links A, B and C with
    /// known link B give [A, C], and a null known link excludes nothing. Without a node, it returns
    /// the names of every KanteDO.
    /// </summary>
    public List<string>? GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode? node, IEvdaniaNetzansichtLSLink? linkKnown)
    {
        List<string>? linkLst = null;

        if (node != null)
        {
            linkLst = new List<string>();
            string strLinkKnown = "";
            if (linkKnown != null)
            {
                strLinkKnown = linkKnown.Name;
            }

            foreach (var lnk in node.ListIthwLinks)
            {
                string strLinkName = lnk.Name;

                if (strLinkKnown != strLinkName)
                {
                    linkLst.Add(strLinkName);
                }
            }
        }
        else
        {
            linkLst = GetListeNetzansicht<KanteDO>();
        }
        return linkLst;
    }

    /// <summary>
    /// Collects the Name of every T in the system, in the order GetList returns them; an empty
    /// system gives an empty list.
    /// </summary>
    private List<string> GetListeNetzansicht<T>() where T : EvdaniaObjektDO
    {
        List<T> lstEnt = _evdaniaSystem.GetList<T>();

        List<string> strNames = new();

        foreach (T evdaniaObjektDO in lstEnt)
        {
            strNames.Add(evdaniaObjektDO.Name);
        }

        return strNames;
    }

    /// <summary>
    /// Storing project settings is not supported here; this member and the two that follow all
    /// throw.
    /// </summary>
    public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
    {
        throw new NotSupportedException();
    }

    public void DeleteProjEinstPathInDB(string relDateipfad)
    {
        throw new NotSupportedException();
    }

    public string GetIsRelDateipfadLaengsschnittdateiValid()
    {
        throw new NotSupportedException();
    }
}
