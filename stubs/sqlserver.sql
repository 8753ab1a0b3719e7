-- Stand-in for SQL Server: the helpers that let ZalteLin's T-SQL run unchanged on PostgreSQL
-- (the rest is rewritten by stubs/EnterpriseLibrary.Data before sending). Loaded before the schema.

-- SQL Server's default schema, first on the search path.
create schema if not exists dbo;
do $$
begin
    execute format('alter database %I set search_path = dbo, public', current_database());
    -- Dates written month first ('12/31/2026') read as SQL Server reads them.
    execute format('alter database %I set datestyle = ''ISO, MDY''', current_database());
end $$;

-- + between strings joins them; numbers and dates still add.
create function public.tsql_concat(text, text) returns text language sql immutable as 'select $1 || $2';
create operator public.+ (leftarg = text, rightarg = text, function = public.tsql_concat);

-- isnull(x, y): y where x is null.
create function public.isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as 'select coalesce($1, $2)';

-- SQL Server compares strings without regard to case; columns compared that way use citext.
create extension if not exists citext schema public;
