/*
 * Turns a resx file into a tree of areas. Entries are read lazily, and each key is split on
 * underscores: every part but the last names a nested area, created on first use, and the last
 * part names the value. Identifier-safe names are assigned to areas, values and placeholders. The
 * values in every area are then sorted by name. Build throws ArgumentException when an area and a
 * value in the same parent share a name.
 */
namespace SmartStringResources
{
	using System;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;
	using System.Linq;
	using System.Resources;
    using Properties.Strings;
	using SmartStringResources.CodeDom;

	public class ResourceFile
	{
		private readonly string _rootArea;
		private readonly CodeDomProvider _provider;
		private readonly GeneratorOptions _options;

		public ResourceFile(string rootArea, CodeDomProvider provider, GeneratorOptions options)
		{
			_rootArea = rootArea;
			_provider = provider;
			_options = options;
		}

		private IEnumerable<ResourceValue> GetResourceValues(TextReader reader)
		{
			// UseResXDataNodes makes each entry a ResXDataNode, which exposes FileRef and lets
			// file-linked entries be told apart from inline ones.
			using var resourceReader = new ResXResourceReader(reader);
			resourceReader.UseResXDataNodes = true;

			foreach (DictionaryEntry entry in resourceReader)
			{
				var value = (ResXDataNode)entry.Value;

				// Entries that point to an external file are skipped. Only inline values become
				// ResourceValue objects.
				if (value.FileRef != null)
					continue;

				var resourceValue = value.GetValue((ITypeResolutionService?)null);
				yield return new ResourceValue(Convert.ToString(entry.Key), Convert.ToString(resourceValue));
			}
		}

		public ResourceArea Build(TextReader reader)
		{
			// GetResourceValues is an iterator, so the reader is consumed during the loop in the
			// overload below and must stay open until Build returns.
			var resourceValues = GetResourceValues(reader);
			return Build(resourceValues);
		}

		private ResourceArea Build(IEnumerable<ResourceValue> resourceValues)
		{
			var area = new ResourceArea
			{
				Name = _rootArea,
				Prefix = "",
				ValidIdentifierName = CodeDomUtils.GetValidIdentifier(_provider, _rootArea)
			};

			foreach (var value in resourceValues)
			{
				// With MaxAreaDepth = 1, Split gets a count of 2, so "A_B_C" gives ["A", "B_C"]:
				// area A and value "B_C". With no MaxAreaDepth, every underscore splits.
				var maximumSplitCount = int.MaxValue;
				if (_options.MaxAreaDepth is not null)
					maximumSplitCount = _options.MaxAreaDepth.Value + 1;

				// RemoveEmptyEntries drops empty segments, so "A__B" gives ["A", "B"], and "_A"
				// gives ["A"], which takes the single-part branch and keeps the full key "_A" as
				// its name.
				var parts = value.ResourceKey.Split(new[] { '_' }, maximumSplitCount, StringSplitOptions.RemoveEmptyEntries);
				ResourceArea subArea;
				if (parts.Length <= 1)
				{
					value.Name = value.ResourceKey;
					subArea = area;
				}
				else
				{
					subArea = GetArea(area, parts.Take(parts.Length - 1));
					value.Name = parts.Skip(parts.Length - 1).First();
				}

				// A value may not share a name with an area already in the same parent either.
				if (subArea.NestedAreas.Any(a => a.Name == value.Name))
					throw new ArgumentException(Resources.AreaNameAlreadyInUse(value.Name, subArea.Name));
				subArea.Values.Add(value);

				value.ValidIdentifierName = CodeDomUtils.GetValidIdentifier(_provider, value.Name);
				value.ValidIdentifierResourceKey = CodeDomUtils.GetValidIdentifier(_provider, value.ResourceKey);
				// Each placeholder name is checked against the full placeholder list of the same
				// value, so the renamed parameters cannot clash with each other.
				foreach (var item in value.FormatNames)
					item.ValidIdentifierName = GetValidParameterName(item.Name, value.FormatNames);
			}

			// Sorting runs only after every value is placed. Only Values are ordered, and nested
			// areas keep their creation order.
			SortArea(area);

			return area;
		}

		private void SortArea(ResourceArea area)
		{
			area.Values.Sort((left, right) => string.Compare(left.Name, right.Name, StringComparison.Ordinal));
			foreach (var item in area.NestedAreas)
				SortArea(item);
		}

		[SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods")]
        private ResourceArea GetArea(ResourceArea area, IEnumerable<string>? areaPath)
		{
			// Walks the path from the given area and creates any missing area. This check,
			// together with the one in Build, catches a name clash whichever of the area or the
			// value arrives first.
			var currentArea = area;
			if (areaPath is not null)
			{
				foreach (var areaName in areaPath)
				{
					var subArea = currentArea.NestedAreas.FirstOrDefault(a => a.Name == areaName);
					if (subArea == null)
					{
						if (currentArea.Values.Any(v => v.Name == areaName))
							throw new ArgumentException(Resources.AreaNameAlreadyInUse(areaName, currentArea.Name));

						subArea = new ResourceArea
						{
							Name = areaName,
							Prefix = currentArea.Prefix + areaName + "_",
							ValidIdentifierName = CodeDomUtils.GetValidIdentifier(_provider, areaName)
						};

						currentArea.NestedAreas.Add(subArea);
					}

					currentArea = subArea;
				}
			}

			return currentArea;
		}

		private string GetValidParameterName(string name, List<FormatExpression> parameters)
		{
			int i;
			// Numeric placeholders such as {0} cannot be identifiers, so they become "arg0". If a
			// placeholder is literally named "arg0", the result becomes "_arg0".
			if (int.TryParse(name, out i))
				return GetUniqueParameterName(parameters, "arg" + name);

			// The generated methods take a resourceCulture parameter, so a placeholder with that
			// name is renamed. Because the placeholder itself matches, this always yields at least
			// "_resourceCulture".
			if (name == "resourceCulture")
				return GetUniqueParameterName(parameters, name);

			return CodeDomUtils.GetValidIdentifier(_provider, name);
		}

		private string GetUniqueParameterName(List<FormatExpression> parameters, string parameterName)
		{
			// Prepends underscores until the name differs from every placeholder name of the
			// value.
			while (parameters.Any(p => p.Name == parameterName))
				parameterName = "_" + parameterName;

			return parameterName;
		}
	}
}
