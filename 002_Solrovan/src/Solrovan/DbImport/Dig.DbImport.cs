/*
 * Declares a hook that turns one DbImportItem into another, given the name of its source.
 */
using System;



using Solrovan.Plugins;
using Solrovan;

namespace Solrovan.DbImport {
    public interface IDbImportPreprocessor {
        DbImportItem Process(DbImportItem src, String source_name);
    }
}
