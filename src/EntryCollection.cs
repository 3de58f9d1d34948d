/*
 * Keeps CommandComponent entries in the CollectionBase list and points each added entry's tracker
 * at the owning CommandBinder.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

[DefaultMember("Item")]
public sealed class EntryCollection : CollectionBase
{
 private CommandBinder owner;

 public EntryCollection()
 {
 }

 internal CommandBinder GetOwner()
 {
  return owner;
 }

 internal void SetOwner(CommandBinder owner)
 {
  this.owner = owner;
 }

 public CommandComponent AddEntry(CommandComponent child)
 {
  this.InnerList.Add(child);
  // Takes the owner current at add time; a later SetOwner does not update entries already added.
  child.tracker = owner;

  return child;
 }

 public void RemoveEntry(CommandComponent child)
 {
  this.InnerList.Remove(child);
 }

 public CommandComponent GetEntry(int index)
 {
  return (CommandComponent)this.InnerList[index];
 }
};
