/*
 * Declares the common base of the category kinds in this model, among them work types, projects,
 * persons, hourly rates, collaboration types and hourly-rate exceptions. It holds localizable
 * names, a comment, visibility, an optional parent by id or object, a use count, a creation date
 * and a UTC modification date. ItemKind, IsSystemCategory and LongName are read-only.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// ICategory interface
	// -----------------------------------------------------------------------------------------------

	public interface ICategory : IListModelItem, IModelItem, INamedModelObject, IModelObject, INotifyPropertyChanged
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		IModelLocalizableString Names { get; }

		string Name { get; set; }

		string LongName { get; }

		string Comment { get; set; }

		bool IsVisible { get; set; }

		string ParentCategoryId { get; set; }
		ICategory ParentCategory { get; set; }

		int UseCount { get; set; }

		LatteItemKind ItemKind { get; }
		bool IsSystemCategory { get; }

		DateTime CreationDate { get; set; }

		DateTime ModificationDateUtc { get; set; }
	}
}
