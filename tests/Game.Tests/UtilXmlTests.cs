/*
 * These tests check that UtilXml writes a ChefProtoList and reads it back. Every save and load
 * form is covered, using a temp file that Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class UtilXmlTests : IDisposable
{
    readonly string file = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(file);
    }

    [Fact]
    public void SavedProtoListReadsBack()
    {
        ChefProtoList list = new ChefProtoList
        {
            ChefList = new List<ChefProto>
            {
                new ChefProto { ID = "chef_1", Name = "n1", Sprite = "Prefab_ChefDabai" },
                new ChefProto { ID = "chef_2", Pic = "p2" },
            },
        };

        // The same file is read back twice, once as bytes and once as text.
        UtilXml.Save(file, list);
        ChefProtoList fromBytes = UtilXml.Load<ChefProtoList>(File.ReadAllBytes(file));
        ChefProtoList fromText = UtilXml.LoadString<ChefProtoList>(File.ReadAllText(file));

        // SaveToXml overwrites the file, so the third read checks its output alone.
        UtilXml.SaveToXml(file, typeof(ChefProtoList), list);
        ChefProtoList fromSaveToXml = UtilXml.LoadString<ChefProtoList>(File.ReadAllText(file));

        foreach (ChefProtoList read in new[] { fromBytes, fromText, fromSaveToXml })
        {
            // Fields left unset on a chef, such as Pic on the first and Sprite on the second, do
            // not affect the fields checked.
            Assert.Equal(new[] { "chef_1", "chef_2" }, read.ChefList.ConvertAll(c => c.ID));
            Assert.Equal("Prefab_ChefDabai", read.ChefList[0].Sprite);
            Assert.Equal("p2", read.ChefList[1].Pic);
        }
    }

    [Fact]
    public void LoadFromXmlReadsTheRootElement()
    {
        // This is handwritten XML under a root element, with lowercase chef, id and sprite
        // elements; the second chef has no sprite.
        File.WriteAllText(file, "<root><chef><id>chef_1</id><sprite>s</sprite></chef><chef><id>chef_2</id></chef></root>");

        // LoadFromXml takes the path and the target type, and returns an object that must be cast.
        ChefProtoList read = (ChefProtoList)UtilXml.LoadFromXml(typeof(ChefProtoList), file);

        Assert.Equal(2, read.ChefList.Count);
        Assert.Equal("s", read.ChefList[0].Sprite);
        Assert.Equal("chef_2", read.ChefList[1].ID);
    }
}
